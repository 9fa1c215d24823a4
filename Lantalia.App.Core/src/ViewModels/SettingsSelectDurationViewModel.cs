/*
 * Offers a fixed list of lost-communication notification durations and builds a
 * SystemNotificationResponse for the chosen one. The response covers whichever notification type
 * is held in Type. The constructor fills DurationList, and Init sets the title after the base has
 * run. SetCurrentDuration turns the base's _tempDuration into minutes, then writes the enabled
 * flag and the minutes for either the gateway case or the EvoHome case.
 */
using MvvmCross.Platform;
using Jallavik.Localisation;
using System.Collections.Generic;
using System.Linq;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsSelectDurationViewModel : SettingsSelectDurationViewModelBase
    {
        public SettingsSelectDurationViewModel(
            ISettingsFacade settingsFacade,
            IAnalyticsService analyticsService)
            : base(settingsFacade, analyticsService)
        {
            // The order matters, because the non-Android path reads a selection index as a
            // position in this list: -1 is position 0, 0 is position 1, 60 is position 2, and so
            // on.
            var list = new List<SettingsDurationEntry>();
            list.Add(new SettingsDurationEntry(-1));
            list.Add(new SettingsDurationEntry(0));
            list.Add(new SettingsDurationEntry(60)); // 1 hour
            list.Add(new SettingsDurationEntry(120)); // 2 hours
            list.Add(new SettingsDurationEntry(180)); // 3 hours
            list.Add(new SettingsDurationEntry(240)); // 4 hours
            list.Add(new SettingsDurationEntry(300)); // 5 hours
            list.Add(new SettingsDurationEntry(360)); // 6 hours
            DurationList = list;
        }

        public override void Init(Parameters parameters)
        {
            base.Init(parameters);
            // This runs after base.Init, so this title is the one left in place.
            Title =  "LocationSettingsNotificationsCommunicationLostTitle".Local().ToUpper();           
        }

        protected override void SetCurrentDuration(int value)
        {
            base.SetCurrentDuration(value);
           
            // convert to minutes and match default settins or ui sort order - order can be rearranged for displays. Android uses index order. iOS uses actual value
            // simple work around is to send minutes
            ConvertedCurrentDuration = 0;
            if (Mvx.CanResolve<IIsAndroidService>())
            {
                ConvertedCurrentDuration = _tempDuration;
            }
            else
            {
                // Here _tempDuration is a list position, so 3 selects the entry whose Value is
                // 120. First throws InvalidOperationException if the position is outside 0 to 7.
                ConvertedCurrentDuration = DurationList.Select((v, i) => new { Duration = v, Index = i })                    
                   .First(x => x.Index == _tempDuration)
                   .Duration.Value;
            }

            // -1 is the only value that disables the notification; any other duration, including
            // 0, turns it on.
            var switchOn = ConvertedCurrentDuration != -1;
            Mvx.Trace("SettingsSelectDurationViewModel.CurrentDuration.CommLoss - {0}", ConvertedCurrentDuration);

            Settings = new DataServices.Facades.Models.RequestResponses.App.SystemNotificationResponse();

            // Only one notification type is written. For any other Type, Settings stays a freshly
            // constructed response.
            switch (Type)
            {
                case DataServices.Facades.Models.Enums.SettingsNotificationsRequestType.GatewayCommunicationLost:
                    Settings.IsGatewayCommunicationLostEnabled = switchOn;
                    Settings.GatewayCommunicationLostMinutes = switchOn ? ConvertedCurrentDuration : 0;
                    break;
                case DataServices.Facades.Models.Enums.SettingsNotificationsRequestType.EvoHomeCommunicationLost:
                    Settings.IsEvoHomeCommunicationLostEnabled = switchOn;
                    Settings.EvoHomeCommunicationLostMinutes = switchOn ? ConvertedCurrentDuration : 0;
                    break;
            }
            Mvx.Trace("SettingsSelectDurationViewModel.CurrentDuration call _evoTouchAlertSettingsService.PutAlertSettings");           
        }
    }
}
