/*
 * Shows a screen for toggling the view model's HotWaterStatus between On and Off, drawn as two
 * stacked backgrounds whose visibility follows the status. OnCreate sets the layout, the entry
 * transition and fonts, gives two gradient previews fixed temperatures, wires the switch and retry
 * buttons, then draws the switch without animation. Finish publishes a temperature derived from
 * the status through the messenger before closing with a slide-up transition. OnDestroy also
 * closes the view model.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Services;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SetHotWaterView : BaseSetSystemView
    {
        /// <summary>
        /// Hides the base property with a typed view; the `as` cast yields null if the base holds
        /// another view model type.
        /// </summary>
        public new SetHotWaterViewModel ViewModel
        {
            get { return base.ViewModel as SetHotWaterViewModel; }
            set { base.ViewModel = value; }
        }

        public override void Finish()
        {
            // 35 when the status is On, 5 for Off or any other value; these match the Temperature1
            // values set on the two gradient views in OnCreate.
            var temp1 = ViewModel.HotWaterStatus == DhwStatus.On ? 35d : 5d;

            // The message is published before base.Finish, passing null as its last argument.
            Mvx.Resolve<IMvxMessenger>().Publish(new TemperatureGradientChangedMessage(this, ViewModel.DeviceId, temp1, null));

            base.Finish();

            // Called after base.Finish so this pair becomes the exit transition.
            OverridePendingTransition(Resource.Animation.anim_push_enter_from_up, Resource.Animation.anim_push_exit_to_up);
        }

        protected override void OnCreate(global::Android.OS.Bundle savedState)
        {
            base.OnCreate(savedState);
            
            SetContentView(Resource.Layout.view_set_hot_water);

            SetTimePicker();

            // Called right after the content is set so this pair is used as the entry transition.
            OverridePendingTransition(Resource.Animation.anim_push_exit_to_down, Resource.Animation.anim_push_enter_from_up);

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(FindViewById<TextView>(Resource.Id.txtTitle), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.btnAlwaysOff), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.txtAlwaysOffDescription), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.txtAlwaysOn), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.txtAlwaysOn2), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.txtAlwaysOff), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.txtAlwaysOff2), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.txtWarrantyLink), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.txtProgramLink), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.txtProgramTitle), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.txtWarrantyTitle), fontService.SemiBoldFont);
            // Fixed preview temperatures: 35 for the first gradient view and 5 for the second, the
            // same two values Finish publishes.
            FindViewById<TemperatureGradientView>(Resource.Id.viewBatteryGraphs).Temperature1 = 35d;

            FindViewById<TemperatureGradientView>(Resource.Id.viewMaintenanceMode).Temperature1 = 5d;

            FindViewById<View>(Resource.Id.btnHotWaterSwitch).Click += (sender, args) =>
            {
                // Only On and Off are swapped; any other status is left unchanged, yet the control
                // is still redrawn with animation.
                if (ViewModel.HotWaterStatus == DhwStatus.On)
                {
                    ViewModel.HotWaterStatus = DhwStatus.Off;
                }
                else if (ViewModel.HotWaterStatus == DhwStatus.Off)
                {
                    ViewModel.HotWaterStatus = DhwStatus.On;
                }
                UpdateHotWaterControl(true);
            };

            // The first draw is not animated, so the screen opens already showing the current
            // status.
            UpdateHotWaterControl(false);

            FindViewById<View>(Resource.Id.layoutContentError).Visibility = ViewStates.Gone;

            FindViewById<View>(Resource.Id.buttonRetry).Click += (sender, args) =>
            {
                // Restores HotWaterStatus from CurrentDHWStatus before closing, dropping any
                // toggles made on this screen.
                ViewModel.HotWaterStatus = ViewModel.CurrentDHWStatus;
                ViewModel.CloseView();
            };
        }

        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView();
        }

        protected override void OnDestroy()
        {
            // Closes the view model when the activity is destroyed.
            ViewModel.CloseView();
            base.OnDestroy();
        }

        private void UpdateHotWaterControl(bool animate)
        {
            var backgroundOff = FindViewById(Resource.Id.btnHotWaterOff);
            var backgroundOn = FindViewById(Resource.Id.btnHotWaterOn);

            // Any status other than On is drawn as off.
            var on = ViewModel.HotWaterStatus == DhwStatus.On;
            
            // When on, the Off background is shown and the On background hidden; when off, the
            // reverse.
            backgroundOff.Visibility = on ? ViewStates.Visible : ViewStates.Invisible;
            backgroundOn.Visibility = on ? ViewStates.Invisible : ViewStates.Visible;

            if (animate)
            {
                // When on, the Off background fades 0→1 and the On background 1→0 over 200 ms;
                // FillAfter keeps the final alpha after the animation ends.
                var alphaOff = new AlphaAnimation(on ? 0 : 1, on ? 1 : 0);
                alphaOff.Duration = 200;
                alphaOff.Interpolator = new DecelerateInterpolator();
                alphaOff.FillAfter = true;
                backgroundOff.StartAnimation(alphaOff);

                var alphaOn = new AlphaAnimation(on ? 1 : 0, on ? 0 : 1);
                alphaOn.Duration = 200;
                alphaOn.Interpolator = new DecelerateInterpolator();
                alphaOn.FillAfter = true;
                backgroundOn.StartAnimation(alphaOn);
            }
        }
    }
}
