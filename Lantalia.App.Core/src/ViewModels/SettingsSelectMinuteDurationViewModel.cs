/*
 * Lets the user pick how long a notification alert waits, converting between the server's minute
 * values and entries in DurationList. The list and every conversion depend on whether
 * IIsAndroidService can be resolved. On Android, entry values are minutes or, for small counts,
 * hours. Elsewhere, entry values are steps in which 0 and -1 mean off.
 * GetSettingsSuccessfulResponse turns a loaded response into CurrentDurationNoSave,
 * SetCurrentDuration builds a fresh Settings object from the chosen entry, and
 * UpdateSettingsSuccessfulResponse copies the temporary duration into the current one.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Jallavik.Localisation;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsSelectMinuteDurationViewModel : SettingsSelectDurationViewModelBase
    {
        public SettingsSelectMinuteDurationViewModel(ISettingsFacade settingsFacade, IAnalyticsService analyticsService) : base(settingsFacade, analyticsService)
        {
            if (Mvx.CanResolve<IIsAndroidService>())
            {
                // Android entries mix units: -1 is off, 0, 15, 30 and 45 are minutes, and 1 to 3
                // are hours that SetCurrentDuration multiplies by 60 before sending.
                DurationList = new List<SettingsDurationEntry>
                {
                    new SettingsDurationEntry(-1),
                    new SettingsDurationEntry(0),
                    new SettingsDurationEntry(15),
                    new SettingsDurationEntry(30),
                    new SettingsDurationEntry(45),
                    new SettingsDurationEntry(1),
                    new SettingsDurationEntry(2),
                    new SettingsDurationEntry(3),
                };
            }
            else
            {
                // These entries are steps, not minutes: 0 and -1 select off, and
                // SetCurrentDuration maps 1 to 7 to 0, 15, 30, 45, 60, 120 and 180 minutes.
                DurationList = new List<SettingsDurationEntry>
                {
                    new SettingsDurationEntry(-1),
                    new SettingsDurationEntry(0),
                    new SettingsDurationEntry(1),
                    new SettingsDurationEntry(2),
                    new SettingsDurationEntry(3),
                    new SettingsDurationEntry(4),
                    new SettingsDurationEntry(5),
                    new SettingsDurationEntry(6),
                    new SettingsDurationEntry(7)
                };
            }
        }

        public override void Init(SettingsSelectDurationViewModelBase.Parameters parameters)
        {
            if (Mvx.CanResolve<IIsAndroidService>())
            {
                // Whole-hour minute values become hour counts before the base stores them, so 120
                // becomes 2 and matches the hour entry; a value such as 30 stays in minutes.
                if (parameters.CurrentDuration == 60 || parameters.CurrentDuration == 120 ||
                   parameters.CurrentDuration == 180 || parameters.CurrentDuration == 240)
                {
                    parameters.CurrentDuration = parameters.CurrentDuration/60;
                }
            }


            base.Init(parameters);

            // Only the two types that GetSettingsSuccessfulResponse can read get a title here; any
            // other type leaves Title unchanged.
            switch (Type)
            {
                case SettingsNotificationsRequestType.SendFailed:
                    Title = "LocationSettingsNotificationsChangeFailureTitle".Local().ToUpper();
                    break;
                case SettingsNotificationsRequestType.ThermostatFault:
                    Title = "LocationSettingsNotificationsThermostatFaultTitle".Local().ToUpper();
                    break;
            }
        }

        /// <summary>
        /// Converts the server's minutes into a list value. A disabled alert selects the off entry.
        /// </summary>
        protected override void GetSettingsSuccessfulResponse(ResponseData<SystemNotificationResponse> result)
        {
            // Types other than SendFailed and ThermostatFault leave this false, so they always
            // load as off.
            var isAlertRequestViable = false;

            switch (Type)
            {
                case SettingsNotificationsRequestType.SendFailed:
                    isAlertRequestViable = result.Content.IsCommTaskFailureEnabled;
                    break;
                    
                case SettingsNotificationsRequestType.ThermostatFault:
                    isAlertRequestViable = result.Content.IsThermostatAlertEnabled;
                    break;
            }

 
            if (isAlertRequestViable)
            {
                int value = 0;

                switch (Type)
                {
                    case SettingsNotificationsRequestType.SendFailed:
                        value = result.Content.CommTaskFailureMinutes;
                        break;
                        
                    case SettingsNotificationsRequestType.ThermostatFault:
                        value = result.Content.ThermostatAlertMinutes;
                        break;
                }

                if (Mvx.CanResolve<IIsAndroidService>())
                {
                    // Whole hours map to the hour entries, e.g. 180 minutes gives 3; 0, 15, 30 and
                    // 45 are used unchanged.
                    if (value == 60 || value == 120 ||
                   value == 180 || value == 240)
                    {
                        value = value/60;
                    }
                }
                else
                {
                    // Integer division turns minutes into 15-minute steps, so 60 gives 4. Then 120
                    // and 180 give 8 and 12, which are remapped to steps 5 and 6, the slots for
                    // two and three hours.
                    value = value / 15;

                    if (value == 8)
                    {
                        value = 5;
                    }

                    if (value == 12)
                    {
                        value = 6;
                    }
                }
                // Non-Android steps are shifted up by one so entry 0 can mean off. For example, 30
                // minutes is step 2 and selects entry 3, and 180 minutes is step 6 and selects
                // entry 7.
                CurrentDurationNoSave = Mvx.CanResolve<IIsAndroidService>() ? value : value + 1;
            }
            else
            {
                // On Android, 0 is the "0 minutes" entry, not off, so a disabled alert loads as
                // -1 there.
                CurrentDurationNoSave = Mvx.CanResolve<IIsAndroidService>() ? -1 : 0;
            }
        }

        protected override void SetCurrentDuration(int value)
        {
            base.SetCurrentDuration(value);

            MvxTrace.Trace("SettingsSelectDurationViewModel.CurrentDuration - {0}", _tempDuration);
            // First throws if no entry has this value, so _tempDuration must match one of
            // DurationList's values.
            var durItem = DurationList.Where(x => x.Value == _tempDuration).First();

            // A new response is built on every change, so it carries only the enabled flag and,
            // when on, the minutes for the current Type.
            Settings = new SystemNotificationResponse();
            bool isAlertRequestViable = false;
            
            
            int duration;
            if (Mvx.CanResolve<IIsAndroidService>())
            {
                duration = durItem.Value;
            }
            else
            {
                // Undoes the +1 shift applied on load: entry 0 gives -1, meaning off, and entry 1
                // gives 0 minutes.
                duration = durItem.Value - 1;
            }
            
            MvxTrace.Trace("SettingsSelectDurationViewModel.CurrentDuration.SendFailed - {0}", _tempDuration);

            // Android -1 and non-Android entries 0 and -1 come out negative, which turns the alert
            // off; no minutes are written in that case.
            isAlertRequestViable = duration >= 0;

            SetIsEnabledSetting(isAlertRequestViable);

            if (isAlertRequestViable)
            {
                MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Location", "System notifcations turned on",
                    "SystemNotificationOn"));

                if (Mvx.CanResolve<IIsAndroidService>())
                {
                    // Hour entries become minutes, e.g. 2 sends 120; 0, 15, 30 and 45 are already
                    // minutes and pass through.
                    if (durItem.Value == 1 || durItem.Value == 2 || durItem.Value == 3 || durItem.Value == 4)
                    {
                        SetNotificationValue(durItem.Value * 60);
                    }
                    else
                    {
                        SetNotificationValue(durItem.Value);
                    }
                }
                else
                {
                    // Steps 0 to 4 give 0 to 60 minutes directly. Steps 5 and 6 would give 75 and
                    // 90, so they become 120 and 180, matching the remap on load.
                    int tempDuration = duration*15;
                    if (tempDuration == 75)
                    {
                        tempDuration = 120;
                    }

                    if (tempDuration == 90)
                    {
                        tempDuration = 180;
                    }

                    SetNotificationValue(tempDuration);
                }
            }
        }

        /// <summary>
        /// Writes the minutes into the Settings field for the current Type; a Type outside these
        /// four cases leaves Settings untouched.
        /// </summary>
        private void SetNotificationValue(int time)
        {
            switch (Type)
            {
                case SettingsNotificationsRequestType.ThermostatFault:
                    Settings.ThermostatAlertMinutes = time;
                    break;

                case SettingsNotificationsRequestType.SendFailed:
                    Settings.CommTaskFailureMinutes = time;
                    break;

                case SettingsNotificationsRequestType.EvoHomeCommunicationLost:
                    Settings.EvoHomeCommunicationLostMinutes = time;
                    break;

                case SettingsNotificationsRequestType.GatewayCommunicationLost:
                    Settings.GatewayCommunicationLostMinutes = time;
                    break;
            }
        }

        /// <summary>
        /// Sets the enabled flag for the current Type only; any other Type leaves the fresh
        /// Settings object's flags as constructed.
        /// </summary>
        private void SetIsEnabledSetting(bool alertActive)
        {
            switch (Type)
            {
                case SettingsNotificationsRequestType.ThermostatFault:
                    Settings.IsThermostatAlertEnabled = alertActive;
                    break;

                case SettingsNotificationsRequestType.SendFailed:
                    Settings.IsCommTaskFailureEnabled = alertActive;
                    break;

                case SettingsNotificationsRequestType.EvoHomeCommunicationLost:
                    Settings.IsEvoHomeCommunicationLostEnabled = alertActive;
                    break;

                case SettingsNotificationsRequestType.GatewayCommunicationLost:
                    Settings.IsGatewayCommunicationLostEnabled = alertActive;
                    break;
            }
        }

        /// <summary>
        /// Copies the pending _tempDuration into _currentDuration. Android then announces the new
        /// duration and Type through a message, while other platforms raise a change notification
        /// for CurrentDuration.
        /// </summary>
        protected override void UpdateSettingsSuccessfulResponse()
        {
            if (Mvx.CanResolve<IIsAndroidService>())
            {
                _currentDuration = _tempDuration;
                MvxMessenger.Publish(new SettingsAlertTimeSendChangedMessage(this) { SetDuration = CurrentDuration, NotificationType = Type});
            }
            else
            {
                _currentDuration = _tempDuration;
                RaisePropertyChanged(() => CurrentDuration);
            }

        }
    }
}
