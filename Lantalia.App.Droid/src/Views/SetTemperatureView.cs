/*
 * Lets the user set a target temperature, and an end time through the inherited time picker, in a
 * portrait activity. OnCreate picks the layout from the view model's SystemMode. A permanent hold
 * gets a three-page pager opening on the middle page; every other mode gets a gradient view and a
 * SetTemperatureWidget seeded with the cool or heat target and its set-point range. The widget's
 * listener callbacks write new values to the matching target and fade the shared controls during a
 * touch. Finish publishes the final targets, and OnDestroy sets a flag so late widget callbacks
 * are ignored.
 */
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Services;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Droid.Views
{
    [global::Android.App.Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
	public class SetTemperatureView : BaseSetSystemView, ISetTemperatureWidgetListener, ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Hides the base property with the typed view model; the getter gives null for any other
        /// type.
        /// </summary>
        public new SetTemperatureViewModel ViewModel
        {
            get => base.ViewModel as SetTemperatureViewModel;
            set => base.ViewModel = value;
        }

        /// <summary>
        /// _adapter is created only for a permanent hold, while the gradient view and widget fields
        /// are set only in the other modes, so each stays null in the mode that does not use it.
        /// </summary>
        private SetTempPagerAdapter _adapter;
        private TemperatureGradientView _temperatureGradientView;
        private SetTemperatureWidget _setTemperatureWidget;
        private TextView _resetTemperatureButton;
        /// <summary>
        /// Set in OnDestroy; once true, TemperatureChanged returns without touching the view model
        /// or the views.
        /// </summary>
        private bool _dismissed;

        public void OnPageScrolled(int i, float v, int i2) { }
        /// <summary>
        /// Pages 0 to 2 map to the dots tab1 to tab3; the shared controls show only on page 1,
        /// where the reset button is also hidden. Example: moving to page 2 selects the third dot
        /// and fades the shared controls out.
        /// </summary>
        public void OnPageSelected(int i)
        {
            FindViewById<View>(Resource.Id.tab1).SetBackgroundResource(i == 0 ? Resource.Drawable.selected_dot : Resource.Drawable.unselected_dot);
            FindViewById<View>(Resource.Id.tab2).SetBackgroundResource(i == 1 ? Resource.Drawable.selected_dot : Resource.Drawable.unselected_dot);
            FindViewById<View>(Resource.Id.tab3).SetBackgroundResource(i == 2 ? Resource.Drawable.selected_dot : Resource.Drawable.unselected_dot);
            UpdateCommonControlsVisibility(i == 1);

            if (i == 1)
            {
                UpdateResetTemperatureButtonVisibility(false);
            }
        }
        public void OnPageScrollStateChanged(int i) { }

        /// <summary>
        /// The message carries the device id and both targets as they stand when the screen is
        /// left, and it is sent before the base finish.
        /// </summary>
        public override void Finish()
        {
            Mvx.Resolve<IMvxMessenger>().Publish(new Core.Messages.TemperatureGradientChangedMessage(this, ViewModel.DeviceId,
                                                                                                     ViewModel.TargetHeatTemperature, ViewModel.TargetCoolTemperature));
            base.Finish();
            OverridePendingTransition(Resource.Animation.slide_up_exit, 2130771994);
        }

        public void UpdateResetTemperatureButtonVisibility(bool visible)
        {
            var visibility = visible ? ViewStates.Visible : ViewStates.Invisible;
            // Animates only on an actual change, so repeated calls with the same value do nothing;
            // Invisible keeps the button's space in the layout.
            if (_resetTemperatureButton.Visibility != visibility)
            {
                _resetTemperatureButton.Visibility = visibility;
                
                // A 200 ms fade that slows toward its end, from 0 to 1 when shown and from 1 to 0
                // when hidden.
                var animation = new AlphaAnimation(visible ? 0.0f : 1.0f, visible ? 1.0f : 0.0f);
                animation.Duration = 200;
                animation.Interpolator = new DecelerateInterpolator();
                
                _resetTemperatureButton.StartAnimation(animation);
            }
        }

        public void TemperatureChanged(double temperature)
        {
            if (_dismissed)
            {
                return;
            }

            // In a permanent hold the value is not stored here; a change only reveals the reset
            // button, whose click hides it again. In the cool mode the value goes to
            // TargetCoolTemperature, and in every other mode to TargetHeatTemperature. The
            // gradient view is then redrawn from the stored value.
            switch (ViewModel.SystemMode)
            {
                case QuickActionType.HoldPermanentMode:
                    UpdateResetTemperatureButtonVisibility(true);
                    break;
                case QuickActionType.HoldCoolMode:
                    ViewModel.TargetCoolTemperature = temperature;
                    _temperatureGradientView.Temperature1 = ViewModel.TargetCoolTemperature.Value;
                    break;
                default:
                    ViewModel.TargetHeatTemperature = temperature;
                    _temperatureGradientView.Temperature1 = ViewModel.TargetHeatTemperature.Value;
                    break;
            }
        }
        public void BeganTouchOnWidget()
        {
            UpdateUIControlsVisibility(false);
        }
        public void EndedTouchOnWidget()
        {
            UpdateUIControlsVisibility(true);
        }

        protected override void OnCreate(Bundle savedState)
        {
            base.OnCreate(savedState);

            // The layout must be set before SetTimePicker and every lookup below, since they find
            // views by id in it; both layouts need a resetBtn view, which is used unconditionally.
            SetContentView(ViewModel.SystemMode == QuickActionType.HoldPermanentMode ? Resource.Layout.set_hold_permanent_temp_view : Resource.Layout.set_temp_view);

            SetTimePicker();
            OverridePendingTransition(Resource.Animation.slide_up_enter, Resource.Animation.slide_up_exit);

            _resetTemperatureButton = FindViewById<TextView>(Resource.Id.resetBtn);
            _resetTemperatureButton.Click += (sender, args) =>
            {
                UpdateResetTemperatureButtonVisibility(false);
            };

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(FindViewById<TextView>(Resource.Id.titleTextView), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.messageTextView), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.tempTextView), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.maxTempTextView), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.minTempTextView), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.saveButton), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.until), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.until_time), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.timer_icon), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.resetBtn), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(2131296344), fontService.SemiBoldFont);

            // Only the non-permanent branches attach this activity as the widget's listener and
            // set its range; the Value reads throw if the target for the mode is null.
            switch (ViewModel.SystemMode)
            {
                case QuickActionType.HoldPermanentMode:
                    PrepareViewPager();
                    break;
                case QuickActionType.HoldCoolMode:
                {
                    _temperatureGradientView = FindViewById<TemperatureGradientView>(Resource.Id.temperatureGadientView);
                    _temperatureGradientView.AnimateChanges = true;
                    _temperatureGradientView.Temperature1 = ViewModel.TargetCoolTemperature.Value;
                    _setTemperatureWidget = FindViewById<SetTemperatureWidget>(Resource.Id.setTempWidget);
                    _setTemperatureWidget.TemperatureListener = this;
                    _setTemperatureWidget.CurrentTemp = ViewModel.TargetCoolTemperature.Value;
                    _setTemperatureWidget.LowTemp = ViewModel.MinCoolSetPoint;
                    _setTemperatureWidget.HighTemp = ViewModel.MaxCoolSetPoint;
                }
                    break;
                default:
                    _temperatureGradientView = FindViewById<TemperatureGradientView>(Resource.Id.temperatureGadientView);
                    _temperatureGradientView.AnimateChanges = true;
                    _temperatureGradientView.Temperature1 = ViewModel.TargetHeatTemperature.Value;
                    _setTemperatureWidget = FindViewById<SetTemperatureWidget>(Resource.Id.setTempWidget);
                    _setTemperatureWidget.TemperatureListener = this;
                    _setTemperatureWidget.CurrentTemp = ViewModel.TargetHeatTemperature.Value;
                    _setTemperatureWidget.LowTemp = ViewModel.MinHeatSetPoint;
                    _setTemperatureWidget.HighTemp = ViewModel.MaxHeatSetPoint;
                    break;
            }

            FindViewById<View>(Resource.Id.cancelButton).Click += (sender, args) =>
            {
                // Cancel runs the view model's reset command first and then closes the view;
                // OnDestroy calls CloseView again later.
                ViewModel.ResetTemperature.Execute(null);
                ViewModel.CloseView();
            };

            FindViewById<View>(Resource.Id.help).Click += (sender, args) =>
            {
                ViewModel.ShowHelpGuide(true);
            };
        }

		protected override void OnStart()
		{
			base.OnStart();
            Core.Helpers.LoggerHelper.TraceView();
		}

		protected override void OnDestroy()
		{
		    // The flag is set first so widget callbacks that arrive during teardown are dropped.
		    _dismissed = true;
		    ViewModel.CloseView();
			base.OnDestroy();
		}

        void SaveAction()
        {
            ViewModel.SaveButtonClicked.Execute(null);
        }

        void PrepareViewPager()
        {
            var viewPager = FindViewById<ViewPager>(Resource.Id.viewPager);
            _adapter = new SetTempPagerAdapter(this.SupportFragmentManager, SetTempPagerAdapter.ContainingViewType.SetTemperatureView);
            viewPager.Adapter = _adapter;
            // One page kept alive on each side means that, from the middle page, both other pages
            // stay loaded.
            viewPager.OffscreenPageLimit = 1;
            viewPager.AddOnPageChangeListener(this);
            // The pager starts on the middle page without a scroll animation; dot and control
            // state follows each later selection through OnPageSelected.
            viewPager.SetCurrentItem(1, false);
        }

        void UpdateCommonControlsVisibility(bool visible)
        {
            var commonView = FindViewById<View>(Resource.Id.commonControls);
            // Unlike the reset button, this always restarts the fade even when the visibility is
            // unchanged; Invisible keeps the layout space.
            commonView.Visibility = visible ? ViewStates.Visible : ViewStates.Invisible;
            
            var animation = new AlphaAnimation(visible ? 0.0f : 1.0f, visible ? 1.0f : 0.0f);
            animation.Duration = 200;
            animation.Interpolator = new DecelerateInterpolator();
            
            commonView.StartAnimation(animation);
        }

        void UpdateUIControlsVisibility(bool visible)
        {
            var commonView = FindViewById<View>(Resource.Id.commonControls);
            if (commonView != null)
            {
                // Only alpha is animated, linearly over 500 ms, and Visibility is left as is. A
                // touch start fades the controls from 1 to 0 and its end from 0 to 1, and nothing
                // happens if the layout has no commonControls view.
                var commonViewAnimation = Android.Animation.ObjectAnimator.OfFloat(commonView, "alpha", new[] { visible ? 0f : 1f, visible ? 1f : 0f });

                var animation = new Android.Animation.AnimatorSet();
                animation.Play(commonViewAnimation);
                
                animation.SetDuration(500);
                animation.SetInterpolator(new LinearInterpolator());
                
                animation.Start();
            }
        }
    }
}
