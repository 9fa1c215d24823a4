/*
 * Presents one location: Init copies the navigation parameters, announces the location change and
 * creates fresh weather and toolbar view models. The constructor subscribes to three messages on
 * the main thread, and EnsureMessageSubscriptionsRemoved disposes those tokens before running the
 * base cleanup. A separate settings subscription is added by CreateLocationSettingsSubscription
 * and dropped by RemoveLocationSettingsSubscription, which Init calls. UpdateZoneInformation turns
 * a location model's zones into ZoneViewModels, stores the faults, updates the toolbar alert icon
 * and reports loading complete. Room clicks and quick action presses are blocked by a warning
 * while gateway communication alerts exist.
 */
using System.Collections.Generic;
using System.Linq;
using System;

using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using LocalDataStore.Interfaces;
using Jallavik.Localisation;
using Jallavik.Utilities;
using Jallavik.Weather;
using Jallavik.Weather.Requests;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using WeatherType = Lantalia.App.Core.Enums.WeatherType;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using ExternalConfigurations;

namespace Lantalia.App.Core.ViewModels
{
    public class LocationViewModel : LocationBaseViewModel
    {
		/// <summary>
		/// Tokens for the three subscriptions made in the constructor; each is disposed and set to
		/// null by EnsureMessageSubscriptionsRemoved.
		/// </summary>
		private MvxSubscriptionToken _tokenUpdateOta;
		private MvxSubscriptionToken _showHideScheduleMessageToken;

		/// <summary>
		/// Handled apart from the constructor's tokens: set by CreateLocationSettingsSubscription
		/// and cleared by RemoveLocationSettingsSubscription.
		/// </summary>
		public MvxSubscriptionToken LocationSettingsToken;
		private MvxSubscriptionToken _closeQuickActionMenuToken;

		readonly IMvxMessenger _mvxMessenger;
		readonly IAlert _alert;

		public LocationViewModel ()
		{
			_mvxMessenger = Mvx.Resolve<IMvxMessenger> ();
			_alert = Mvx.Resolve<IAlert> ();
			// SubscribeOnMainThread makes each handler, all of which navigate or publish UI
			// messages, run on the main thread.
			_tokenUpdateOta = _mvxMessenger.SubscribeOnMainThread<UpdateOtaMessage> (UpdateQuickAction);
			_showHideScheduleMessageToken = _mvxMessenger.SubscribeOnMainThread<ShowHideModal> (ShowHideScheduleOverview);
			_closeQuickActionMenuToken = _mvxMessenger.SubscribeOnMainThread<HideQuickActionDropdownMenuMessage> (OnEmptySpaceBelowQuickActionMenuPressed);
		}

		/// <summary>
		/// The message's contents are not read: the handler records an analytics event and then
		/// opens the quick actions menu.
		/// </summary>
		private void UpdateQuickAction (UpdateOtaMessage obj)
		{
			_mvxMessenger.Publish<AnalyticsTrackEventMessage> (new AnalyticsTrackEventMessage (this, "Location", "On click", "LocationQuickActionDropdownClick"));
			ShowViewModel<QuickActionsMenuViewModel> ();
		}   
		public void Init (Parameters parameters)
		{
			LocationId = parameters.LocationId;
			// ToUpper needs a non-null name. The setter also copies the upper-cased value into
			// FullLocationName, so "home" is stored as "HOME" in both, and that form is what
			// LocationChangedMessage carries.
			LocationName = parameters.LocationName.ToUpper ();
			LocationType = parameters.LocationType;
			IsLoadFromSave = parameters.IsLoadFromSave;
			_mvxMessenger.Publish (new LocationChangedMessage (LocationName, this));

			WeatherViewModel = new WeatherViewModel ();
			// With Unknown, QuickActionBannerPressed returns early on platforms without
			// IIsAndroidService until the quick action type is set again.
			LocalQuickActionType = QuickActionType.Unknown;
			// Drops any settings subscription left from an earlier Init on this instance.
			RemoveLocationSettingsSubscription ();
			ToolbarViewModel = new ToolbarViewModel ();
		}

		/// <summary>
		/// Unsubscribes only when a token exists and the messenger reports subscribers for
		/// DisplayLocationSettings; otherwise the token is left as it is.
		/// </summary>
		public void RemoveLocationSettingsSubscription ()
		{
			if (LocationSettingsToken != null && _mvxMessenger.HasSubscriptionsFor<DisplayLocationSettings> ())
			{
				_mvxMessenger.Unsubscribe<DisplayLocationSettings> (LocationSettingsToken);
			    LocationSettingsToken = null;
			}
		}

	    /// <summary>
	    /// The token field is overwritten, so any existing subscription should be removed first or
	    /// its token is no longer reachable here.
	    /// </summary>
	    public void CreateLocationSettingsSubscription()
	    {
	        LocationSettingsToken = _mvxMessenger.SubscribeOnMainThread<DisplayLocationSettings>(message => ShowSettings());
	    }

		#region Properties

		/// <summary>
		/// The setter also writes FullLocationName, which ShowSettings passes on as the location
		/// name.
		/// </summary>
		public string LocationName
		{
			get { return _locationName; }
			set 
			{
				FullLocationName = value;
				_locationName = value; 
				RaisePropertyChanged(() => LocationName);
			}
		}

		public TypeOfBuilding LocationType
		{
			get { return _locationType; }
			set 
			{
				_locationType = value;
				RaisePropertyChanged(() => LocationType);
			}
		}

		public string LocationCity
		{
			get { return _locationCity; }
			set 
			{
				_locationCity = value;
				RaisePropertyChanged(() => LocationCity);
			}
		}

		public WeatherViewModel WeatherViewModel
		{
			get { return _weatherViewModel; }
			set 
			{
				_weatherViewModel = value;
				RaisePropertyChanged(() => WeatherViewModel);
			}
		}

		public ToolbarViewModel ToolbarViewModel {
			get { return _toolbarViewModel; }
			set {
				_toolbarViewModel = value;
				RaisePropertyChanged (() => ToolbarViewModel);
			}
		}

		/// <summary>
		/// Setting this raises no property-changed notification.
		/// </summary>
		public ForcastRequest ForecastRequest
		{
			get { return _forcastRequest; }
			set 
			{
				_forcastRequest = value;

			}
		}

		public WeatherType Weather
		{
			get { return _weather; }
			set 
			{
				_weather = value;
				RaisePropertyChanged(() => Weather);
			}
		}

		public bool IsLoadFromSave {
			get { return _isLoadFromSave; }
			set {
				_isLoadFromSave = value;
				RaisePropertyChanged (() => IsLoadFromSave);
			}
		}
		#endregion

		#region Backing Variables

		string _locationName;
		TypeOfBuilding _locationType;
		string _locationCity;
		WeatherViewModel _weatherViewModel;
		ToolbarViewModel _toolbarViewModel;
		ForcastRequest _forcastRequest;
		WeatherType _weather;
		bool _isLoadFromSave;
		#endregion
		
		/// <summary>
		/// Returns the AlertService task so callers can await the dialog; title, message and button
		/// text come from the localised string resources.
		/// </summary>
		public System.Threading.Tasks.Task ShowGenericServerErrorMessage ()
		{
			return AlertService.ShowAsync (Resources.LocalStrings.LocalStrings.GenericServerErrorMessageTitle, Resources.LocalStrings.LocalStrings.GenericServerErrorMessage, Resources.LocalStrings.LocalStrings.GenericOK);
		}

		/// <summary>
		/// ShowView true opens the schedule overview with this view model as its parameter; false
		/// publishes CloseModal instead.
		/// </summary>
		private void ShowHideScheduleOverview (ShowHideModal obj)
		{
			if (obj.ShowView) {
				ShowViewModel<ScheduleLocationOverviewViewModel> (this);
			} else {
				_mvxMessenger.Publish (new CloseModal (this, true));
			}
		}

		#region Commands

		/// <summary>
		/// A new command is built on each read. While gateway communication alerts exist it shows a
		/// warning and does not navigate; a null room does nothing.
		/// </summary>
		public IMvxCommand ClickCommand
		{
			get
			{
				return new MvxCommand<ZoneViewModel> (room =>
				{
					if (HasGatewayCommunicationAlerts) {
						_alert.ShowAlert ("GenericWarning", "GatewayCommunicationAlertMessage", AlertPopupType.OK);
						return;
					}

					if (room != null) {
						MvxTrace.Trace ("LocationViewModel.DoClickCommand - {0}", room.RoomName);
						// The navigation parameters are read back from Rooms at this index, so the
						// clicked room is expected to be an element of Rooms.
						Index = Rooms.IndexOf (room);
						ShowViewModel<RoomListViewModel> (new RoomListViewModel.Parameters {
							LocationId = LocationId,
							ZoneId = Rooms [Index].RoomId,
							ZoneName = Rooms [Index].RoomName,
							IsHotWaterCell = Rooms [Index].IsHotWaterCell,
							QuickAction = Rooms [Index].QuickActionType
						});
					}
				});
			}
		}

		public IMvxCommand ClickNavigateWeatherView
		{
			get
			{
				return new MvxCommand (() =>
				{
					MvxTrace.Trace ("ClickNavigateWeatherView");
					ShowViewModel<CurrentForecastViewModel> ();
				});
			}
		}

		/// <summary>
		/// This command and the HideQuickActionDropdownMenuMessage handler both end in
		/// QuickActionBannerPressed.
		/// </summary>
		public IMvxCommand QuickActionBannerPress
		{
			get { return new MvxCommand (QuickActionBannerPressed); }
		}

		#endregion

		private void OnEmptySpaceBelowQuickActionMenuPressed (HideQuickActionDropdownMenuMessage hideQuickActionDropdownMenuMessage)
		{
			QuickActionBannerPressed ();
		}

		/// <summary>
		/// The checks run in order and the first that applies decides the outcome, so a gateway
		/// alert wins over every other case.
		/// </summary>
		private void QuickActionBannerPressed ()
		{
			MvxTrace.Trace ("QuickActionBannerPress");
			if (HasGatewayCommunicationAlerts) {
				_alert.ShowAlert ("GenericWarning", "GatewayCommunicationAlertMessage", AlertPopupType.OK);
				return;
			}

			// Only where no IIsAndroidService is registered does an Unknown quick action make a
			// press do nothing.
			if (!Mvx.CanResolve<IIsAndroidService> () && LocalQuickActionType == QuickActionType.Unknown) {
				return;
			}

			// An active quick action republishes the current type as a menu selection; otherwise
			// the action bar press is announced.
			if (QuickActionIsActive) {
				_mvxMessenger.Publish (new QuickActionsMenuItemSelectedMessage (this, LocalQuickActionType));
			} else {
				_mvxMessenger.Publish (new ActionBarPressedMessage (this));
			}
		}

		/// <summary>
		/// Each token is disposed once and set to null, so a repeated call skips it; the base
		/// version runs last.
		/// </summary>
		public override void EnsureMessageSubscriptionsRemoved ()
		{
			if (_tokenUpdateOta != null) {
				_tokenUpdateOta.Dispose ();
				_tokenUpdateOta = null;
			}

			if (_showHideScheduleMessageToken != null) {
				_showHideScheduleMessageToken.Dispose ();
				_showHideScheduleMessageToken = null;
			}

			if (_closeQuickActionMenuToken != null) {
				_closeQuickActionMenuToken.Dispose ();
				_closeQuickActionMenuToken = null;
			}

			base.EnsureMessageSubscriptionsRemoved ();
		}

		/// <summary>
		/// The quick action menu is hidden before settings open. HasGateway is always passed as
		/// true, and the name is FullLocationName rather than LocationName.
		/// </summary>
		public void ShowSettings ()
		{
			MvxTrace.Trace ("ClickShowSettings");
			_mvxMessenger.Publish (new HideQuickActionMenuMessage (this, false));
			ShowViewModel<SettingsViewModel> (new SettingsViewModel.Parameters {
				LocationId = LocationId,
				LocationName = FullLocationName,
				HasGateway = true,
				LocationType = LocationType
			});
		}

		/// <summary>
		/// Builds the list locally and assigns Rooms once at the end. Null zones are skipped. If
		/// building any zone throws, SystemLoadingException gets the message and location name and
		/// the method returns, so Rooms, AllActiveFaults and the toolbar stay unchanged and
		/// SystemLoadingComplete is not called.
		/// </summary>
		protected override void UpdateZoneInformation (LocationItemModel location)
		{
			var zones = location.Zones;
			var rooms = new List<ZoneViewModel> ();
			var quickAction = location.QuickActionStatus.QuickAction;
			// Both heating-off quick actions count: with HeatingOff, every room's target becomes
			// SharedConfig.ConstSystemOff and its short text the localised "GenericOff" string.
			var isHeatingOff = quickAction == QuickActionType.CollHeatingOff || quickAction == QuickActionType.HeatingOff;

			foreach (var zone in zones) {
				if (zone == null) {
					continue;
				}

				try {
					// Every zone that is not a domestic hot water thermostat becomes a room; hot
					// water zones take the else branch.
					if (zone.ThermostatType != ThermostatModelType.DomesticHotWater) {
						// A missing temperature becomes SharedConfig.ConstZoneCurrentTempFailed.
						// DesiredTempText picks the coll heating-off title, then the heating-off
						// title, and otherwise the formatted target heat temperature.
						var room = new ZoneViewModel {
							IsHotWaterCell = false,
							IsCollCell = LocationSettings.HeatingSystemType == HeatingSystemType.Coll,
							CollHeatingStatus = quickAction != QuickActionType.CollHeatingOff,
							CurrentTemperature = zone.Temperature.HasValue ? Convert.ToDouble (zone.Temperature) : SharedConfig.ConstZoneCurrentTempFailed,
							RoomName = zone.Name.ToUpper (),
							TargetHeatTemperature = isHeatingOff ? SharedConfig.ConstSystemOff : (double?)zone.TargetHeatTemperature,
							TargetCoolTemperature = (double?)zone.TargetCoolTemperature,
							GenericTargetTemperatureText = LanguageExtensions.Local ("GenericTargetTemperature"),
							RoomId = zone.Id,
							QuickActionType = quickAction,
							OverrideActive = zone.OverrideActive,
							HoldTemperaturePermanently = zone.HoldTemperaturePermanently,
							MinHeatPoint = Convert.ToDouble (zone.MinHeatSetpoint),
							MaxHeatPoint = Convert.ToDouble (zone.MaxHeatSetpoint),
							MinCoolPoint = Convert.ToDouble (zone.MinCoolSetpoint),
							MaxCoolPoint = Convert.ToDouble (zone.MaxCoolSetpoint),
							SetpointDeadband = (double?)zone.SetpointDeadband,
							DesiredTempTextShort = isHeatingOff
								? LanguageExtensions.Local ("GenericOff")
								: StringUtils.ToTempString (Convert.ToDouble (zone.TargetHeatTemperature)),
							DesiredTempText = quickAction == QuickActionType.CollHeatingOff
								? LanguageExtensions.Local ("RoomViewCollHeatingOffTitle")
								: quickAction == QuickActionType.HeatingOff
									? LanguageExtensions.Local ("QuickActionTypeHeatingOff")
									: StringUtils.ToTempString (Convert.ToDouble (zone.TargetHeatTemperature)),
							ActiveAlerts = zone.HasAlerts,
							HasBatteryLowAlert = zone.HasBatteryLowAlert,
							HasSensorFailureAlert = zone.HasSensorFailureAlert,
							IsAlive = zone.IsAlive
						};

						// Coll rooms show the target only while coll heating is on; other rooms
						// show it because IsHotWaterCell is false in this branch. Heating off then
						// hides it for all rooms.
						room.IsTargetTempDisplayed = room.IsCollCell ? room.CollHeatingStatus : !room.IsHotWaterCell;
						if (isHeatingOff) {
							room.IsTargetTempDisplayed = false;
						}

						var setpointStatus = Enum<SetpointStatus>.Parse (zone.SetPointStatus.ToString ());
						// ActiveUntil is set only when the quick action is neither AutoWithEco nor
						// HeatingOff, the setpoint neither follows the schedule nor is permanent,
						// and a next setpoint time exists.
						if (LocalQuickActionType != QuickActionType.AutoWithEco
							&& LocalQuickActionType != QuickActionType.HeatingOff
							&& setpointStatus != SetpointStatus.FollowSchedule
							&& setpointStatus != SetpointStatus.PermanentOverride
							&& zone.NextHeatSetPointTime.HasValue) {
							// The next setpoint time is shifted by the location's offset in
							// minutes and formatted as 24-hour time: 10:00 with an offset of 60
							// gives "11:00".
							var activeUntil = zone.NextHeatSetPointTime.Value.AddMinutes ((double)LocationSettings.TimeOffsetMinutes);
							room.ActiveUntil = activeUntil.ToString ("HH:mm");
						}

						rooms.Add (room);
					} else {
						// The target temperature holds one of two constants for on and off, and
						// the name is the localised hot water label rather than the zone name.
						var isHotWaterOn = zone.DomesticHotWaterState == ThermostatMode.DHWOn;
						var hotWater = new ZoneViewModel {
							IsHotWaterCell = true,
							CurrentTemperature = zone.Temperature.HasValue ? Convert.ToDouble (zone.Temperature) : SharedConfig.ConstZoneCurrentTempFailed,
							TargetHeatTemperature = isHotWaterOn ? SharedConfig.ConstHotWaterOn : SharedConfig.ConstHotWaterOff,
							RoomName = LanguageExtensions.Local ("GenericHotWater"),
							RoomId = zone.Id,
							QuickActionType = quickAction,
							OverrideActive = zone.OverrideActive,
							HoldTemperaturePermanently = zone.HoldTemperaturePermanently,
							IsTargetTempDisplayed = false,
							ActiveAlerts = zone.HasAlerts,
							HasBatteryLowAlert = zone.HasBatteryLowAlert,
							HasSensorFailureAlert = zone.HasSensorFailureAlert,
							IsAlive = zone.IsAlive
						};

						// Parsed case-insensitively from the status's string form.
						var setpointStatus = (SetpointStatus)Enum.Parse (typeof(SetpointStatus), zone.SetPointStatus.ToString (), true);
						// Here a HeatingOff quick action does not stop ActiveUntil being set, and
						// the shifted time is also kept as OverrideActiveUntil.
						if (LocalQuickActionType != QuickActionType.AutoWithEco
							&& setpointStatus != SetpointStatus.PermanentOverride
							&& setpointStatus != SetpointStatus.FollowSchedule
							&& zone.NextHeatSetPointTime.HasValue) {
							var activeUntil = zone.NextHeatSetPointTime.Value.AddMinutes ((double)LocationSettings.TimeOffsetMinutes);
							hotWater.ActiveUntil = activeUntil.ToString ("HH:mm");
							hotWater.OverrideActiveUntil = activeUntil;
						}

						hotWater.HotWaterStatus = isHotWaterOn ? DhwStatus.DhwOn : DhwStatus.DhwOff;
						rooms.Add (hotWater);
					}
				} catch (Exception ex) {
					SystemLoadingException (ex.Message, _locationName);
					return;
				}
			}

			// Reached only when no zone threw while being built.
			Rooms = rooms;
			AllActiveFaults = location.AllActiveFaults;

			// Any exception from building or publishing the toolbar update is swallowed, so
			// SystemLoadingComplete still runs; a null AllActiveFaults, for example, makes Any
			// throw and the alert icon is left unchanged.
			try {
				_mvxMessenger.Publish (new ToolbarIconUpdateMessage (this, ToolbarButtonType.ActiveAlerts, AllActiveFaults.Any ()));
			} catch {
			}

			SystemLoadingComplete (false, "");
		}

		/// <summary>
		/// Navigation parameters that Init reads.
		/// </summary>
		public class Parameters
		{
			public string LocationId { get; set; }

			public string LocationName { get; set; }

			public string LocationCity { get; set; }

			public string LocationCountry { get; set; }

			public TypeOfBuilding LocationType { get; set; }

			public bool IsLoadFromSave {get;set;}
		}
	}
}
