/*
 * Shows short toast-style messages through the resolved IHud service, each lasting one second.
 * Before each message it looks up the current activity, preferring the top activity and falling
 * back to the main activity.
 */
using System;
using Android.App;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Exceptions;
using Jallavik.Plugins.Hud;
using Lantalia.App.Core.Services;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    public class AndroidToast : IToast
    {
        private Activity _parentActivity;

        public void ShowToast(string msg)
        {
            GetCurrentActivity();
            // The HUD instance is resolved again on every call and shown with HudType.Clear for
            // 1000 ms.
            Mvx.Resolve<IHud>().Show(msg, HudType.Clear, TimeSpan.FromMilliseconds(1000));
        }

        public void ShowSuccessToast(string msg)
        {
            GetCurrentActivity();
            Mvx.Resolve<IHud>().ShowSuccessWithStatus(msg, HudType.Clear, TimeSpan.FromMilliseconds(1000), null, null);
        }

        private void GetCurrentActivity()
        {
            if (Mvx.CanResolve<IMvxAndroidCurrentTopActivity>())
            {
                var currentTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
                _parentActivity = currentTopActivity.Activity;
            }
            else if (Mvx.CanResolve<IMvxAndroidMainActivity>())
            {
                var app = Mvx.Resolve<IMvxAndroidMainActivity>();
                _parentActivity = app.Activity;
            }
            else
            {
                // Reached when neither activity provider is registered, so both Show methods throw
                // before any message is displayed.
                throw new MvxException("Cannot get any activity");
            }
        }
    }
}
