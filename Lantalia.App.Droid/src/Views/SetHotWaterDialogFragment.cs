/*
 * Dialog with a two-item wheel, the localized On followed by Off, for choosing the hot water
 * status. Item 0 maps to DhwStatus.TemporaryOverride and item 1 to FollowSchedule. The wheel
 * starts on the item that matches the view model's status text. Scrolling writes the chosen text
 * and status back and shows the save button. Once the dialog is dismissed, wheel events are
 * ignored and the view model is closed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Plugins.Messenger;
using Jallavik.Localisation;
using Jallavik.Utilities;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Controls.ScrollWheel;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    public class SetHotWaterDialogFragment : SetSystemDialogFragmentBase, IOnWheelClickedListener
    {
        private VerticalMagnifyingWheel _wheelSelect;
        private SetHotWaterWheelAdapter _wheelAdapter;
        private string[] _wheelValues;
        private bool _dismissed = false;

        public SetHotWaterDialogFragment(Context currentContext)
			: base(currentContext)
		{
		}

        public SetHotWaterViewModel ViewModel
        {
            get { return base.ViewModel as SetHotWaterViewModel; }
            set { base.ViewModel = value; }
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // The binding context must be in place before BindingInflate, and CurrentView is set
            // before the base dialog is built.
            EnsureBindingContextSet(savedState);

            CurrentView = this.BindingInflate(Resource.Layout.SetHotWaterDialogFragment, null);
            var dialog = base.OnCreateDialog(savedState);

			// The wheel labels are uppercased localized strings, so any status text compared
			// against them must be in exactly that form.
			_wheelValues = new[] { LanguageExtensions.Local("GenericOn").ToUpper(), LanguageExtensions.Local("GenericOff").ToUpper() };

		    _wheelAdapter = new SetHotWaterWheelAdapter(CurrentView.Context, _wheelValues,
		                                                75);

            Context context = Application.Context;
            var fontSize = 32;

            var scaleFactorr = context.Resources.DisplayMetrics.Density;
            // Normal-size screens, or densities up to 1.5, get text size 60 and all others get 32.
            // For example, a large screen at density 2.0 gets 32, and a normal screen at 3.0 gets
            // 60.
            if ((Resources.Configuration.ScreenLayout & ScreenLayout.SizeMask) == ScreenLayout.SizeNormal || scaleFactorr <= 1.5)
            {
                _wheelAdapter.setTextSize(60);
            }
            else
            {
                _wheelAdapter.setTextSize(fontSize);
            }

			_wheelSelect = CurrentView.FindViewById<VerticalMagnifyingWheel>(Resource.Id.wheel_select);
			_wheelSelect.SetViewAdapter(_wheelAdapter);
			_wheelSelect.SetCyclic(false);
			_wheelSelect.AddClickingListener(this);
            _wheelSelect.ScrollingUpdateEvent += WheelSelectHotWaterOnScrollingUpdateEvent;
		    _wheelSelect.ScrollUpdateEvent += HotWaterWheelScrollUpdate;

		    SetCurrentValue(ViewModel.HotWaterStatusText);

            // The status is taken from the wheel after SetCurrentValue. For example, text that
            // matches the uppercased Off selects item 1 and gives FollowSchedule.
            ViewModel.HotWaterStatus = _wheelSelect.GetCurrentItem() == 0 ? DhwStatus.TemporaryOverride : DhwStatus.FollowSchedule;

			return dialog;
		}

		public override void CloseProgressDialog()
		{
		    base.CloseProgressDialog();
			if (_wheelAdapter != null)
			{
				_wheelAdapter = null;
			}
			if (_wheelSelect != null)
			{
				_wheelSelect.Dispose();
				_wheelSelect = null;
			}
		}

		public void SetCurrentValue(string currentValue)
		{
			for (int i = 0; i < _wheelValues.Length; i++)
			{
                // The match is exact and case-sensitive; when nothing matches, the wheel keeps the
                // item it already had.
                if (_wheelValues[i] == currentValue)
				{
					_wheelSelect.SetCurrentItem(i);
					break;
				}
			}
		}

        private void WheelSelectHotWaterOnScrollingUpdateEvent(int index)
        {
            if (_dismissed)
            {
                return;
            }

            var currentValue = _wheelAdapter.GetValue(index);
            ViewModel.HotWaterStatusText = currentValue;
            ViewModel.HotWaterStatus = index == 0 ? DhwStatus.TemporaryOverride : DhwStatus.FollowSchedule;

            ShowSaveButton();
        }

        /// <summary>
        /// Unlike the scrolling handler, this one updates only the text and leaves the status and
        /// the save button alone.
        /// </summary>
        private void HotWaterWheelScrollUpdate(int index)
        {
            if (_dismissed)
            {
                return;
            }

            string currentValue = _wheelAdapter.GetValue(index);
            ViewModel.HotWaterStatusText = currentValue;
        }

        public override void OnStart()
        {
            base.OnStart();
            Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackViewMessage(this, "DHWOverrideOpen"));
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            // The flag is set before CloseView, so wheel events raised during teardown no longer
            // write to the view model.
            _dismissed = true;
            ViewModel.CloseView();
            base.OnDismiss(dialog);
        }

		public void OnItemClicked(AbstractWheel wheel, int itemIndex)
		{
			wheel.SetCurrentItem(itemIndex);
		}
	}
}
