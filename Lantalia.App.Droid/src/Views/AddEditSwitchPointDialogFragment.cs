using System;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Lantalia.App.Core.Messages;
using Jallavik.Localisation;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Droid.Controls.ScrollWheel;
using Lantalia.App.Droid.Services;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Droid.Views
{
	/// <summary>
	/// Add edit switch point dialog fragment.
	/// </summary>
	public class AddEditSwitchPointDialogFragment : SetSystemDialogFragmentBase, IOnWheelClickedListener
	{
		#region Variables

		/// <summary>
		/// Built in SetupForHotWater only; its two entries map index 0 to DhwStatus.On and index 1
		/// to Off.
		/// </summary>
		SetHotWaterWheelAdapter _hotWaterWheelAdapter;
		string[] _hotWaterWheelValues;
		/// <summary>
		/// Checked first by every wheel handler, so a scroll arriving after dismissal leaves the
		/// view model alone; nothing shown here sets it.
		/// </summary>
		bool _dismissed;
        
		// Handle the global showing and dismissing of the progress dialog.
        MvxSubscriptionToken _displayHudSubscriptionToken;
        readonly IMvxMessenger _mvxMessenger;

		Button _applyButton;
		Button _deleteButton;

		SetTemperatureWheelAdapter _heatWheelAdapter;
		VerticalMagnifyingWheel _heatWheelSelect;

		SetTemperatureWheelAdapter _coolWheelAdapter;
		VerticalMagnifyingWheel _coolWheelSelect;

		/// <summary>
		/// Step between adjacent wheel items; a 16.0 to 30.0 range gives 29 items.
		/// </summary>
		protected static readonly decimal TempIncrement = 0.5m;

        /// <summary>
        /// Last band picked by RangeChanged; 0 never matches a band, so the first scroll update
        /// always counts as a change. Heat and cool scrolling share this one field.
        /// </summary>
        int previousHeatRange = 0;

		#endregion

		public AddEditSwitchPointDialogFragment(Context currentContext) : base(currentContext)
		{
            _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
		}

		public ScheduleAddEditSwitchPointViewModel ViewModel
		{
            get { return base.ViewModel as ScheduleAddEditSwitchPointViewModel; }
            set { base.ViewModel = value; }
		}

		#region Lifecycle Events

		public override void OnCancel (IDialogInterface dialog)
		{
			ViewModel.UnsubscribeAndCloseView ();
		}

		public override void OnPause()
		{
			base.OnPause ();
			GC.Collect();
		}

		/// <summary>
		/// Raises the create dialog event.
		/// </summary>
		/// <returns>The create dialog.</returns>
		/// <param name="savedState">Saved state.</param>
		public override Dialog OnCreateDialog(Bundle savedState)
		{
			// Must run before BindingInflate so the inflated layout binds to this ViewModel.
			EnsureBindingContextSet (savedState);

			CurrentView = this.BindingInflate(Resource.Layout.view_add_edit_switchpoint_dialog, null);

			// Both wheels are looked up before either setup method runs, because SetupForTemp may
			// hide or configure either one.
			_heatWheelSelect = CurrentView.FindViewById<VerticalMagnifyingWheel>(Resource.Id.heatWheelSelect);
			_coolWheelSelect = CurrentView.FindViewById<VerticalMagnifyingWheel> (Resource.Id.coolWheelSelect);

			// Calculate what wheels to show, according to the min and max values.
			if(ViewModel.IsHotWaterDevice)
			{
				SetupForHotWater ();
			} else { 
				SetupForTemp ();
			}

			var dialogHeaderText = CurrentView.FindViewById<TextView> (Resource.Id.txtEditSwitchPointTitle);

            dialogHeaderText.Text = ViewModel.IsHotWaterDevice ? "GenericHotWater".Local() : "GenericTargetTemperature".Local();

			var saveButtonRegion = CurrentView.FindViewById (Resource.Id.saveButtonRegion);

			saveButtonRegion.Click += (sender, e) => 
			{ 
				ShowSaveButton ();
			};

			var fontManager = Mvx.Resolve<IFontService>();
			fontManager.SetFont(CurrentView.FindViewById<TextView>(Resource.Id.btnSave), fontManager.SemiBoldFont);


			var builder = base.OnCreateDialog (savedState);
			return builder;
		}

		#endregion

		#region Hot Water Setup

		/// <summary>
		/// Setup this instance for the HotWater device.
		/// </summary>
		private void SetupForHotWater()
		{
			CurrentView.FindViewById<RelativeLayout> (Resource.Id.coolTempRegion).Visibility = ViewStates.Gone;
			CurrentView.FindViewById<TextView> (Resource.Id.valDisplay).Visibility = ViewStates.Gone;
			_coolWheelSelect.Visibility = ViewStates.Gone;

			_hotWaterWheelValues = new  string[]
			{ 
                "GenericOn".Local().ToUpper(),          //HotWater can only know on or off
                "GenericOff".Local().ToUpper()
			};
			// The wheel layout shows labels instead of numbers, so these text sizes differ from
			// the temperature wheels.
			_hotWaterWheelAdapter = new SetHotWaterWheelAdapter(CurrentView.Context, _hotWaterWheelValues, 75);


			//Setting the textsize of the temperature on the View
			var context = Application.Context;
			var metrics = context.Resources.DisplayMetrics;

			var density = metrics.Density;
			// Normal-size screens and densities up to 1.5 get the larger 60 text; other devices
			// get 32.
			if (((int)Resources.Configuration.ScreenLayout & (int)ScreenLayout.SizeMask) == (int)ScreenLayout.SizeNormal || density <= 1.5) {
				_hotWaterWheelAdapter.setTextSize (60);
			} else {
				_hotWaterWheelAdapter.setTextSize (32);
			}

			_heatWheelSelect = CurrentView.FindViewById<VerticalMagnifyingWheel>(Resource.Id.heatWheelSelect);

			_heatWheelSelect.SetViewAdapter(_hotWaterWheelAdapter);
			_heatWheelSelect.SetCyclic(false);
			_heatWheelSelect.AddClickingListener(this);

			_heatWheelSelect.ScrollingUpdateEvent += WheelSelectHotWaterOnScrollingUpdateEvent;
			_heatWheelSelect.ScrollUpdateEvent += HotWaterWheelScrollUpdate;

			// The match is exact against the upper-cased labels, so the status text must already
			// be upper case; when nothing matches, the wheel keeps its default item.
			SetCurrentValue (ViewModel.HotWaterStatusText);
			// Read back from the wheel rather than the text, so the status always agrees with what
			// is shown.
			ViewModel.HotWaterStatus = _heatWheelSelect.GetCurrentItem () == 0 ? DhwStatus.On : DhwStatus.Off;
		}

		/// <summary>
		/// Sets the current value for the hotwater schedule event.
		/// </summary>
		/// <param name="currentValue">Current value.</param>
		public void SetCurrentValue(string currentValue)
		{
			//loop through the array to find the given value and set it as current item in the wheel
			for (int i = 0; i < _hotWaterWheelValues.Length; i++) {

				// Stops at the first match; duplicate labels would select the earlier index.
				if (_hotWaterWheelValues [i] == currentValue) {
					_heatWheelSelect.SetCurrentItem(i);
					break;
				}
			}
		}

		/// <summary>
		/// Selects the hot water on scrolling update event. fires on end of scroll
		/// </summary>
		/// <param name="index">Index.</param>
		private void WheelSelectHotWaterOnScrollingUpdateEvent(int index)
		{
			// Fires once scrolling ends: updates both text and status and shows Save.
			var value = _hotWaterWheelAdapter.GetValue(index);

			if (_dismissed)
				return;

			ViewModel.HotWaterStatusText = value;

			ViewModel.HotWaterStatus = index == 0 ? DhwStatus.On : DhwStatus.Off;

			ShowSaveButton ();
		}

		/// <summary>
		/// Hots the water wheel scroll update. fires when scrolling
		/// </summary>
		/// <param name="index">Index.</param>
		private void HotWaterWheelScrollUpdate(int index)
		{
			// Fires during scrolling and updates only the text; the status waits for the
			// end-of-scroll event.
			if (_dismissed)
				return;

			string value = _hotWaterWheelAdapter.GetValue (index);
			ViewModel.HotWaterStatusText = value;
		}

		#endregion

		#region Non Hot Water setup

		/// <summary>
		/// Setup the wheels based on the min and max set points.
		/// </summary>
		private void SetupForTemp()
		{
			// Heat and cool setpoints each optional: both gives two wheels, one gives a single
			// wheel, neither shows no wheel at all.
			if (ViewModel.SwitchPointCoolTemperature.HasValue) 
			{
				// Cool and Heat setup
				if(ViewModel.SwitchPointHeatTemperature.HasValue)
				{
					// Heat before cool: in auto changeover, SetupHeatWheel may push the cool
					// setpoint before _coolWheelAdapter exists on first creation; SetupCoolWheel
					// then positions the cool wheel from that pushed value.
					SetupHeatWheel ();
					SetupCoolWheel ();
					// The shared value display copies the heat wheel's text size, so this must
					// follow SetupHeatWheel.
					CurrentView.FindViewById<TextView> (Resource.Id.valDisplay)
						.SetTextSize (Android.Util.ComplexUnitType.Dip, _heatWheelAdapter.getTextSize ());
				}
			}
			// Cool only
			if (ViewModel.SwitchPointCoolTemperature.HasValue) 
			{
				if (!ViewModel.SwitchPointHeatTemperature.HasValue)
				{
					SetupCoolWheel ();

					CurrentView.FindViewById<RelativeLayout> (Resource.Id.heatTempRegion).Visibility = ViewStates.Gone;
					CurrentView.FindViewById<TextView> (Resource.Id.valDisplay).Visibility = ViewStates.Gone;

					_heatWheelSelect.Visibility = ViewStates.Gone;
				}
			}

			// Heat only
			if (!ViewModel.SwitchPointCoolTemperature.HasValue) 
			{
				if (ViewModel.SwitchPointHeatTemperature.HasValue)
				{
					SetupHeatWheel ();

					CurrentView.FindViewById<RelativeLayout> (Resource.Id.coolTempRegion).Visibility = ViewStates.Gone;
					CurrentView.FindViewById<TextView> (Resource.Id.valDisplay).Visibility = ViewStates.Gone;

					_coolWheelSelect.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>
		/// Configure Heat Wheel Select using binding data.
		/// </summary>
		private void SetupHeatWheel()
		{
			_heatWheelAdapter = new SetTemperatureWheelAdapter (
				CurrentView.Context, 
				Convert.ToDecimal(ViewModel.MinHeatSetPoint),
				Convert.ToDecimal(ViewModel.MaxHeatSetPoint),
				TempIncrement,
				"0.0°", //Always show 0.0 for Temp Up/Down
				false); // Show minus sign

			_heatWheelSelect.SetViewAdapter(_heatWheelAdapter);
			_heatWheelSelect.SetCyclic (false);
			_heatWheelSelect.AddClickingListener (this);

			_heatWheelSelect.ScrollingUpdateEvent += HeatWheelSelectTemperatureOnScrollingUpdateEvent;
			_heatWheelSelect.ScrollUpdateEvent += HeatWheelScrollUpdate;

			// The wheel is positioned before the deadband check, so any correction made by the
			// check moves the other wheel instead of this one.
			_heatWheelSelect.SetCurrentItem (
				_heatWheelAdapter.GetIndex ((decimal)ViewModel.SwitchPointHeatTemperature.Value));

            //Set the initial temperature values to follow the model's value
            ViewModel.SwitchPointHeatTemperature = ViewModel.IsAutoChangeover ? CheckNewHeatTemperature((decimal)ViewModel.SwitchPointHeatTemperature.Value) : ViewModel.SwitchPointHeatTemperature;

			SetupWheelTextSize(_heatWheelAdapter);
		}

		/// <summary>
		/// Configure cool wheel select using binding data.
		/// </summary>
		private void SetupCoolWheel()
		{
			_coolWheelAdapter = new SetTemperatureWheelAdapter(
				CurrentView.Context, 
				Convert.ToDecimal(ViewModel.MinCoolSetPoint),
				Convert.ToDecimal(ViewModel.MaxCoolSetPoint),
				TempIncrement,
				"0.0°", //Always show 0.0 for Temp Up/Down
				false); // show minus sign

			_coolWheelSelect.SetViewAdapter(_coolWheelAdapter);
			_coolWheelSelect.SetCyclic (false);
			_coolWheelSelect.AddClickingListener (this);

			_coolWheelSelect.ScrollingUpdateEvent += CoolWheelSelectTemperatureOnScrollingUpdateEvent;
			_coolWheelSelect.ScrollUpdateEvent += CoolWheelScrollUpdate;

			_coolWheelSelect.SetCurrentItem(
				_coolWheelAdapter.GetIndex((decimal)ViewModel.SwitchPointCoolTemperature.Value));

            //Set the cool temperature to follow the model's value if the heat temperature has changed in auto mode
            ViewModel.SwitchPointCoolTemperature = ViewModel.IsAutoChangeover ? CheckNewCoolTemperature((decimal)ViewModel.SwitchPointCoolTemperature.Value) : ViewModel.SwitchPointCoolTemperature;

			SetupWheelTextSize(_coolWheelAdapter);
		}

        /// <summary>
        /// Checks the new heat temperature to see that it is not above the cool temperature when out of deadband
        /// </summary>
        /// <param name="value">Value.</param>
        private double CheckNewHeatTemperature(decimal value)
        {

            double currentHeatValueAsDouble = (double)(value);

            if (ViewModel.SwitchPointCoolTemperature.HasValue)
            {

                // The highest heat value allowed is cool minus deadband. For example, cool 24 with
                // deadband 1.5 allows heat up to 22.5; heat 23.5 pushes cool to 25.
                double minAllowedCoolValue = (double)(ViewModel.SwitchPointCoolTemperature.Value - ViewModel.SetpointDeadband.Value);

                if (currentHeatValueAsDouble > minAllowedCoolValue)
                {
                    //Create a new value for the cool setpoint to show
                    decimal newCoolValue = value + (decimal)ViewModel.SetpointDeadband.Value;
                    // GetIndex receives the pushed value even when it lies outside the cool range;
                    // how that is handled is up to the adapter.
                    if (_coolWheelAdapter != null)
                    {
                        int coolIndex = _coolWheelAdapter.GetIndex(newCoolValue);
                        _coolWheelSelect.SetCurrentItem(coolIndex);
                    }

                    ViewModel.SwitchPointCoolTemperature = (double)newCoolValue;
                }
            }

            return currentHeatValueAsDouble;
        }

        /// <summary>
        /// Checks the new cool temperature to see that it is not below the heat temperature when out of deadband
        /// </summary>
        /// <returns>The new cool temperature.</returns>
        /// <param name="value">Value.</param>
        private double CheckNewCoolTemperature(decimal value)
        {
            double currCoolValueAsDouble = (double)(value);

            if (ViewModel.SwitchPointHeatTemperature.HasValue)
            {
                
                // The lowest cool value allowed is heat plus deadband. For example, heat 20 with
                // deadband 1 needs cool of at least 21; cool 20.5 pulls heat down to 19.5.
                double minAllowedHeatValue = (double)(ViewModel.SwitchPointHeatTemperature.Value + ViewModel.SetpointDeadband.Value);

                if (currCoolValueAsDouble < minAllowedHeatValue)
                {
                    //Create a new value for the heat setpoint to show
                    decimal newHeatValue = value - (decimal)ViewModel.SetpointDeadband.Value;
                    int heatIndex = _heatWheelAdapter.GetIndex(newHeatValue);
                    _heatWheelSelect.SetCurrentItem(heatIndex);

                    ViewModel.SwitchPointHeatTemperature = (double)newHeatValue;
                }
            }

            return currCoolValueAsDouble;
        }

		/// <summary>
		/// Temperature of the wheel select has changed.
		/// </summary>
		/// <param name="index">Index.</param>
		private void HeatWheelSelectTemperatureOnScrollingUpdateEvent(int index)
		{
			if (_dismissed)
				return;

			var value = _heatWheelAdapter.GetValue(index);

            // The deadband is enforced only in auto changeover; otherwise the two setpoints may
            // overlap freely.
            double currHeatValueAsDouble = ViewModel.IsAutoChangeover ? CheckNewHeatTemperature(value) : (double)(value);

            ViewModel.SwitchPointHeatTemperature = currHeatValueAsDouble;

			ShowSaveButton ();

			// Need to call gc to (try to) fix the sporadic out of memory.
			GC.Collect ();
		}

		/// <summary>
		/// Cools the wheel select temperature on scrolling update event.
		/// </summary>
		/// <param name="index">Index.</param>
		private void CoolWheelSelectTemperatureOnScrollingUpdateEvent(int index)
		{
			if (_dismissed)
				return;

			var value = _coolWheelAdapter.GetValue(index);

            double currCoolValueAsDouble = ViewModel.IsAutoChangeover ? CheckNewCoolTemperature(value) : (double)(value);

            ViewModel.SwitchPointCoolTemperature = (double)currCoolValueAsDouble;

			ShowSaveButton ();

			// Need to call gc to (try to) fix the sporadic out of memory.
			GC.Collect ();
		}

		private void HeatWheelScrollUpdate(int index)
		{
			if (_dismissed)
				return;

			var value = _heatWheelAdapter.GetValue(index);

			// The deadband check runs on every scroll tick, even when the text is not updated.
			double currHeatValueAsDouble = ViewModel.IsAutoChangeover ? CheckNewHeatTemperature(value) : (double)(value);

			// Only update the text window if the range has changed (i.e. only get to the exact temp when you stop scrolling.
			if (RangeChanged (value)) {
				ViewModel.SwitchPointHeatTemperature = (double)currHeatValueAsDouble;
			}
		}

		private void CoolWheelScrollUpdate(int index)
		{
			if (_dismissed)
				return;

			var value = _coolWheelAdapter.GetValue(index);

            double currCoolValueAsDouble = ViewModel.IsAutoChangeover ? CheckNewCoolTemperature(value) : (double)(value);

			// Only update the text window if the range has changed (i.e. only get to the exact temp when you stop scrolling.
			if (RangeChanged (value)) {
				ViewModel.SwitchPointCoolTemperature = (double)currCoolValueAsDouble;
			}
		}

		/// <summary>
		/// Sorts a value into bands: up to 16, 16 to 19, 19 to 22, 22 to 25, and 25 and above. It
		/// returns true only when the band differs from the last call, so while scrolling the text
		/// moves in coarse steps. 16 exactly falls in band 1.
		/// </summary>
		private bool RangeChanged(decimal value)
		{
			int heatrange = 0;
			//If temperature value falls between the range of values then pick a Temperature Range
			if (value <= 16) {
				heatrange =  1;
			} else if (value >= 16 && value < 19) {
				heatrange =  2;
			} else if (value >= 19 && value < 22) {
				heatrange =  3;
			} else if (value >= 22 && value < 25) {
				heatrange =  4;
			} else {
				heatrange =  5;
			}
			if (previousHeatRange != heatrange) {
				previousHeatRange = heatrange;
				return true;
			}
			previousHeatRange = heatrange;
			return false;
		}

		/// <summary>
		/// Setups the wheel text size according to device specifications.
		/// </summary>
		private void SetupWheelTextSize(SetTemperatureWheelAdapter wheelAdapter)
		{
			// Narrow screens, 320dp and below, get text size 45; wider screens get 55.
			if(Resources.Configuration.SmallestScreenWidthDp <= 320){
				wheelAdapter.setTextSize(45);
			}
			else {
				wheelAdapter.setTextSize(55);
			}
		}

		#endregion
			
		/// <summary>
		/// Close the dialog
		/// </summary>
		public override void CloseProgressDialog()
		{
			// Dropping the adapters and disposing the wheels here also runs whenever the HUD
			// closes, so wheel handlers must not run afterwards.
			base.CloseProgressDialog ();

			if (_heatWheelAdapter != null) {
				_heatWheelAdapter = null;
			}

			if (_heatWheelSelect != null) {
				_heatWheelSelect.Dispose ();
				_heatWheelSelect = null;
			}

			if (_coolWheelAdapter != null) {
				_coolWheelAdapter = null;
			}

			if (_coolWheelSelect != null) {
				_coolWheelSelect.Dispose ();
				_coolWheelSelect = null;
			}

			if (_hotWaterWheelAdapter != null) {
				_hotWaterWheelAdapter = null;
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			// The wheel cleanup runs after base teardown, and the HUD subscription is removed
			// last.
			CloseProgressDialog ();
			if (_displayHudSubscriptionToken != null) {
				_mvxMessenger.Unsubscribe<DisplayHudMessage> (_displayHudSubscriptionToken);
				_displayHudSubscriptionToken = null;
			}
		}

		#region Lifecycle events

		/// <summary>
		/// Called when activity becomes visible to user.
		/// </summary>
		public override void OnStart()
		{
			base.OnStart();
		}

		/// <summary>
		/// Called on stop. THis would be anothe rapp used, etc.
		/// </summary>
		public override void OnStop()
		{
			base.OnStop();
		}

		#endregion
			
		/// <summary>
		/// Monitors requests to display or close the progress HUD
		/// </summary>
        private void ManageHud(DisplayHudMessage obj)
		{
			if (obj.IsHudDisplayed) 
			{
				ShowProgressDialog ();
			} 
			else 
			{
				CloseProgressDialog();
			}
		}

		/// <summary>
		/// Shows the progress dialog.
		/// </summary>
		private void ShowProgressDialog()
		{
			// Guard so repeated show messages create only one progress dialog.
			if (_progressDialog == null) {
				_progressDialog = ProgressDialog.Show (CurrentContext, string.Empty,  "GenericProcessing".Local(), true);
			}
		}

		#region Click event implementation

		/// <summary>
		/// Called when a wheel is clicked. This sorts out the manual click, so you can click an item and it makes it centre.
		/// </summary>
		/// <param name="wheel">The Wheel to handle.</param>
		/// <param name="itemIndex">Current index.</param>
		public void OnItemClicked(AbstractWheel wheel, int itemIndex)
		{
			wheel.SetCurrentItem (itemIndex);
		}

        #endregion
    }
}
