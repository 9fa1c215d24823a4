/*
 * Fragment that shows the quick action list. It inflates a bound layout and gives the list a
 * QuickActionMenuAdapter that shares the fragment's binding context. On start it publishes an
 * analytics message and links the list's layout changes to a hide-menu message.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Jallavik.Localisation;
using Jallavik.Utilities;
using Android.Graphics;
using Android.Widget;
using Android.Content;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Plugins.Messenger;
using CrossUI.Droid.Dialog.Elements;
using MvvmCross.Platform;
using Lantalia.App.Core.Messages;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class QuickActionsMenuFragmentView : MvxFragment
    {
        FontService _fontService;

        public QuickActionsMenuFragmentView()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            var bindingView = this.BindingInflate(Resource.Layout.QuickActionsMenu, null);
            var list = bindingView.FindViewById<MvxListView>(Resource.Id.quickactionview_listView);

            // The fragment's BindingContext is cast to the Android binding context type the
            // adapter needs; the cast throws if it is some other implementation.
            list.Adapter = new QuickActionMenuAdapter(bindingView.Context, (IMvxAndroidBindingContext)BindingContext);
            
            return bindingView;
        }

        public override void OnStart()
        {
            base.OnStart();

            Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackViewMessage(this, "QuickActionOpen"));
            var list = this.View.FindViewById<MvxListView>(Resource.Id.quickactionview_listView);

            // Each layout change of the list publishes HideQuickActionMenuMessage with false. The
            // handler is added in OnStart, once the fragment's view exists.
            list.LayoutChange += (sender, args) =>
            {
                Mvx.Resolve<IMvxMessenger>().Publish(new HideQuickActionMenuMessage(this, false));
            };
        }

        public override void OnStop()
        {
            base.OnStop();
        }
    }
}
