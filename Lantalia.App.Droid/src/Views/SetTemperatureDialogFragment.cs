/*
 * Presents heat and cool set-point wheels inside the shared set-temperature dialog, keeping the
 * two targets at least the view model's deadband apart. OnCreateDialog binds the view model,
 * inflates the layout into CurrentView and builds the wheels the system mode needs. Only then does
 * it let the base class wrap the view. Wheel scroll events publish UpdateScrollStatus messages,
 * which the fragment listens to so that a save pressed mid-scroll runs once scrolling stops.
 * Dismissal sets a flag that silences the wheel handlers and removes the scroll-status
 * subscription.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Controls.ScrollWheel;
using Lantalia.DataServices.Facades.Models.Enums;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
    using Java.Lang;

    public class SetTemperatureDialogFragment : SetSystemDialogFragmentBase, IOnWheelClickedListener
    {
        #region Fields

        private SetTemperatureWheelAdapter _heatWheelAdapter;
        private VerticalMagnifyingWheel _heatWheelSelect;
        private SetTemperatureWheelAdapter _coolWheelAdapter;
        private VerticalMagnifyingWheel _coolWheelSelect;
        /// <summary>
        /// Set in OnDismiss; each wheel handler returns early once it is true.
        /// </summary>
        private bool _dismissed;
        /// <summary>
        /// Subscription to scroll-status messages, removed in CleanUpMessages.
        /// </summary>
        private MvxSubscriptionToken _updateScrollerStatusToken;
        private IMvxMessenger _mvxMessenger;

        #endregion

        #region Constructors and Destructors

        public SetTemperatureDialogFragment(Context currentContext)
            : base(currentContext)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Typed view of the base fragment's view model; null if it is not a
        /// SetTemperatureViewModel.
        /// </summary>
        public SetTemperatureViewModel ViewModel
        {
            get
            {
                return base.ViewModel as SetTemperatureViewModel;
            }

            set
            {
                base.ViewModel = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // The binding context must exist before BindingInflate below.
            EnsureBindingContextSet(savedState);
            _mvxMessenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
            _updateScrollerStatusToken = _mvxMessenger.SubscribeOnMainThread<UpdateScrollStatus>(UpdateScrollingStatus);

            // Clears flags left from any previous opening, so a stale save press cannot trigger a
            // save when the first scroll ends.
            ViewModel.SaveButtonHasBeenPressed = false;
            ViewModel.IsScrolling = false;

            // CurrentView has to be set before base.OnCreateDialog, which adds it to the dialog
            // and looks up its buttons.
            CurrentView = this.BindingInflate(Resource.Layout.SetTemperatureDialogFrameLayout, null);
            _heatWheelSelect = CurrentView.FindViewById<VerticalMagnifyingWheel>(Resource.Id.heatWheelSelect);
            _coolWheelSelect = CurrentView.FindViewById<VerticalMagnifyingWheel>(Resource.Id.coolWheelSelect);
            switch (ViewModel.SystemMode)
            {
                // Heat is set up before cool, so the heat deadband check only adjusts the cool
                // target in the view model, and the cool wheel then opens on that adjusted value.
                // The colon takes its size from the heat adapter, whose text size SetupHeatWheel
                // has already set.
                case QuickActionType.HeatCoolTemperatureSetPoint:
                    SetupHeatWheel();
                    SetupCoolWheel();
                    CurrentView.FindViewById<TextView>(Resource.Id.tempColonView).SetTextSize(ComplexUnitType.Dip, _heatWheelAdapter.getTextSize());
                    break;
                case QuickActionType.CoolTemperatureSetPoint:
                    SetupCoolWheel();
                    CurrentView.FindViewById<RelativeLayout>(Resource.Id.heatWheelLayout).Visibility = ViewStates.Gone;
                    CurrentView.FindViewById<TextView>(Resource.Id.tempColonView).Visibility = ViewStates.Gone;
                    _heatWheelSelect.Visibility = ViewStates.Gone;
                    break;
                // Any other mode shows only the heat wheel.
                default:
                    SetupHeatWheel();
                    CurrentView.FindViewById<RelativeLayout>(Resource.Id.coolWheelLayout).Visibility = ViewStates.Gone;
                    CurrentView.FindViewById<TextView>(Resource.Id.tempColonView).Visibility = ViewStates.Gone;
                    _coolWheelSelect.Visibility = ViewStates.Gone;
                    break;
            }
            var dialog = base.OnCreateDialog(savedState);
            return dialog;
        }

        /// <summary>
        /// Tracks scrolling on the view model. If save was pressed while a wheel was moving, the
        /// save runs when a not-scrolling message arrives.
        /// </summary>
        private void UpdateScrollingStatus(UpdateScrollStatus obj)
        {
            ViewModel.IsScrolling = obj.IsScrolling;
            if (ViewModel.SaveButtonHasBeenPressed && !obj.IsScrolling)
            {
                SaveAction();
            }
        }

        private void SaveAction()
        {
            ViewModel.SaveButtonClicked.Execute(null);
        }

        /// <summary>
        /// The adapter spans the view model's heat range in 0.5 steps with one-decimal labels. The
        /// wheel starts on the current target, which must have a value for the decimal cast.
        /// </summary>
        private void SetupHeatWheel()
        {
            _heatWheelAdapter = new SetTemperatureWheelAdapter(
                CurrentView.Context,
                Convert.ToDecimal(ViewModel.MinHeatSetPoint),
                Convert.ToDecimal(ViewModel.MaxHeatSetPoint),
                TempIncrement,
                "0.0°");
            _heatWheelSelect.SetViewAdapter(_heatWheelAdapter);
            _heatWheelSelect.SetCyclic(false);
            _heatWheelSelect.AddClickingListener(this);
            _heatWheelSelect.ScrollingUpdateEvent += HeatWheelSelectTemperatureOnScrollingUpdateEvent;
            _heatWheelSelect.ScrollUpdateEvent += HeatWheelScrollUpdate;
            _heatWheelSelect.SetCurrentItem(_heatWheelAdapter.GetIndex((decimal)ViewModel.TargetHeatTemperature));
            // Applies the deadband rule to the opening heat value, which can push the cool target
            // up.
            ViewModel.TargetHeatTemperature = CheckNewHeatTemperature((decimal)ViewModel.TargetHeatTemperature);
            SetupWheelTextSize(_heatWheelAdapter);
        }

        private void SetupCoolWheel()
        {
            _coolWheelAdapter = new SetTemperatureWheelAdapter(
                CurrentView.Context,
                Convert.ToDecimal(ViewModel.MinCoolSetPoint),
                Convert.ToDecimal(ViewModel.MaxCoolSetPoint),
                TempIncrement,
                "0.0°");
            _coolWheelSelect.SetViewAdapter(_coolWheelAdapter);
            _coolWheelSelect.SetCyclic(false);
            _coolWheelSelect.AddClickingListener(this);
            _coolWheelSelect.ScrollingUpdateEvent += CoolWheelSelectTemperatureOnScrollingUpdateEvent;
            _coolWheelSelect.ScrollUpdateEvent += CoolWheelScrollUpdate;
            _coolWheelSelect.SetCurrentItem(_coolWheelAdapter.GetIndex((decimal)ViewModel.TargetCoolTemperature));
            // Applies the deadband rule to the opening cool value, which can pull the heat target
            // down and move the heat wheel if it exists.
            ViewModel.TargetCoolTemperature = CheckNewCoolTemperature((decimal)ViewModel.TargetCoolTemperature);
            SetupWheelTextSize(_coolWheelAdapter);
        }

        private void SetupWheelTextSize(SetTemperatureWheelAdapter wheelAdapter)
        {
            // Screens whose smallest width is 320dp or less get text size 45 instead of 55.
            if (this.Resources.Configuration.SmallestScreenWidthDp <= 320)
            {
                wheelAdapter.setTextSize(45);
            }
            else
            {
                wheelAdapter.setTextSize(55);
            }
        }

        /// <summary>
        /// Besides closing the spinner, drops both adapters and disposes both wheels, so they are
        /// released on destroy and on each final save state.
        /// </summary>
        public override void CloseProgressDialog()
        {
            base.CloseProgressDialog();
            if (_heatWheelAdapter != null)
            {
                _heatWheelAdapter = null;
            }

            if (_heatWheelSelect != null)
            {
                _heatWheelSelect.Dispose();
                _heatWheelSelect = null;
            }

            if (_coolWheelAdapter != null)
            {
                _coolWheelAdapter = null;
            }

            if (_coolWheelSelect != null)
            {
                _coolWheelSelect.Dispose();
                _coolWheelSelect = null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the heat value unchanged. When a cool target exists and heat is above cool minus
        /// deadband, it raises the cool target to heat plus deadband and moves the cool wheel if
        /// that wheel is built. Example: cool 22 and deadband 1.5 give a limit of 20.5; heat 21 is
        /// above it, so cool becomes 22.5. A heat of exactly 20.5 changes nothing. SetpointDeadband
        /// must have a value here.
        /// </summary>
        private double CheckNewHeatTemperature(decimal value)
        {
            var ret = (double)value;
            if (ViewModel.TargetCoolTemperature.HasValue)
            {
                var ret2 = ViewModel.TargetCoolTemperature.Value - ViewModel.SetpointDeadband.Value;
                if (ret > ret2)
                {
                    var val = value + (decimal)ViewModel.SetpointDeadband.Value;
                    if (_coolWheelAdapter != null)
                    {
                        var newCoolIndex = _coolWheelAdapter.GetIndex(val);
                        _coolWheelSelect.SetCurrentItem(newCoolIndex);
                    }
                    ViewModel.TargetCoolTemperature = (double)val;
                }
            }

            return ret;
        }

        /// <summary>
        /// Mirror of the heat check: with heat 20 and deadband 1.5, a cool value of 21 is below
        /// 21.5, so heat drops to 19.5 and the heat wheel follows. The cool value is returned
        /// unchanged.
        /// </summary>
        private double CheckNewCoolTemperature(decimal value)
        {
            var ret = (double)value;
            if (ViewModel.TargetHeatTemperature.HasValue)
            {
                var ret2 = ViewModel.TargetHeatTemperature.Value + ViewModel.SetpointDeadband.Value;
                if (ret < ret2)
                {
                    var val = value - (decimal)ViewModel.SetpointDeadband.Value;
                    if (_heatWheelAdapter != null)
                    {
                        var newHeatingIndex = _heatWheelAdapter.GetIndex(val);
                        _heatWheelSelect.SetCurrentItem(newHeatingIndex);
                    }
                    ViewModel.TargetHeatTemperature = (double)val;
                }
            }

            return ret;
        }

        /// <summary>
        /// Handler for the wheel's ScrollingUpdateEvent. It commits the selected heat value,
        /// re-evaluates the save button and publishes not-scrolling, which runs any pending save.
        /// </summary>
        private void HeatWheelSelectTemperatureOnScrollingUpdateEvent(int index)
        {
            if (_dismissed)
            {
                return;
            }

            var newHeatValue = _heatWheelAdapter.GetValue(index);

            var parsed = CheckNewHeatTemperature(newHeatValue);

            ViewModel.TargetHeatTemperature = parsed;

            ShowSaveButton();

            GC.Collect();
            System.Threading.Tasks.Task.Delay(300);
            _mvxMessenger.Publish(new UpdateScrollStatus(this, false));
        }

        /// <summary>
        /// Cool counterpart of the heat handler above.
        /// </summary>
        private void CoolWheelSelectTemperatureOnScrollingUpdateEvent(int index)
        {
            if (_dismissed)
            {
                return;
            }

            var newCoolValue = _coolWheelAdapter.GetValue(index);

            var parsed = CheckNewCoolTemperature(newCoolValue);


            ViewModel.TargetCoolTemperature = parsed;

            ShowSaveButton();

            GC.Collect();
            System.Threading.Tasks.Task.Delay(300);
            _mvxMessenger.Publish(new UpdateScrollStatus(this, false));
        }

        /// <summary>
        /// Handler for ScrollUpdateEvent. It marks scrolling and always applies the deadband rule
        /// to the other target, but writes the heat target only when the value crosses into a new
        /// band.
        /// </summary>
        private void HeatWheelScrollUpdate(int index)
        {
            if (_dismissed)
            {
                return;
            }
            _mvxMessenger.Publish(new UpdateScrollStatus(this, true));
            var newHeatValue = _heatWheelAdapter.GetValue(index);

            var parsed = CheckNewHeatTemperature(newHeatValue);
            if (RangeChanged(newHeatValue))
            {
                ViewModel.TargetHeatTemperature = parsed;
            }
        }

        /// <summary>
        /// Cool counterpart of HeatWheelScrollUpdate, sharing the same band tracking.
        /// </summary>
        private void CoolWheelScrollUpdate(int index)
        {
            if (_dismissed)
            {
                return;
            }

            _mvxMessenger.Publish(new UpdateScrollStatus(this, true));
            var newCoolValue = _coolWheelAdapter.GetValue(index);

            var parsed = CheckNewCoolTemperature(newCoolValue);

            if (RangeChanged(newCoolValue))
            {
                ViewModel.TargetCoolTemperature = parsed;
            }
        }

        /// <summary>
        /// Last band seen by RangeChanged. It starts at 0, so the first call always reports a
        /// change, and it is shared by both wheels.
        /// </summary>
        private int previousHeatRange;

        /// <summary>
        /// Bands: up to 16 is 1, below 19 is 2, below 22 is 3, below 25 is 4, otherwise 5. Moving
        /// from 18.5 to 19.0 goes from band 2 to 3 and returns true; moving from 19.0 to 21.5 stays
        /// in band 3 and returns false.
        /// </summary>
        private bool RangeChanged(decimal value)
        {
            int currentHeatRange = 0;

            if (value <= 16)
            {
                currentHeatRange = 1;
            }
            else if (value >= 16 && value < 19)
            {
                currentHeatRange = 2;
            }
            else if (value >= 19 && value < 22)
            {
                currentHeatRange = 3;
            }
            else if (value >= 22 && value < 25)
            {
                currentHeatRange = 4;
            }
            else
            {
                currentHeatRange = 5;
            }

            if (previousHeatRange != currentHeatRange)
            {
                previousHeatRange = currentHeatRange;
                return true;
            }
            previousHeatRange = currentHeatRange;
            return false;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Reports the opening of this view for analytics under the name ZoneOverrideOpen.
            MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackViewMessage(this, "ZoneOverrideOpen"));
        }

        /// <summary>
        /// The flag is set first so wheel events during teardown are ignored; then the scroll
        /// subscription is removed and the view model is closed.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            _dismissed = true;
            CleanUpMessages();
            ViewModel.CloseView();
            base.OnDismiss(dialog);
        }

        /// <summary>
        /// Tapping an item moves the wheel to it.
        /// </summary>
        public void OnItemClicked(AbstractWheel wheel, int itemIndex)
        {
            wheel.SetCurrentItem(itemIndex);
        }

        /// <summary>
        /// Unsubscribes and disposes the scroll-status token; a second call finds the token null
        /// and does nothing.
        /// </summary>
        public void CleanUpMessages()
        {
            if (_updateScrollerStatusToken != null)
            {
                _mvxMessenger.Unsubscribe<UpdateScrollStatus>(_updateScrollerStatusToken);
                _updateScrollerStatusToken.Dispose();
                _updateScrollerStatusToken = null;
            }
        }

        #endregion
    }
}
