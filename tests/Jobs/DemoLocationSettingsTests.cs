using System;
using System.IO;
using System.Linq;
using System.Threading;
using Lantalia.App.Core.ViewModels;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.Host;
using MvvmCross.Platform;
using Xunit;
using static Tests.Jobs.Launch;

namespace Tests.Jobs
{
    /// <summary>
    /// The location settings and the comfort alert jobs in the app's demo mode, driven through the
    /// host from the location's settings tab, as a user does.
    /// </summary>
    [Collection("Mvx")]
    public class DemoLocationSettingsTests
    {
        /// <summary>
        /// The location's details: an empty name is refused; a new name, city, country, type and
        /// time zone, each chosen from its list, are saved and read back.
        /// </summary>
        [Fact]
        public void TheLocationDetailsAreCheckedAndSaved()
        {
            var (session, output) = Demo("tap SETTINGS",
                "tap SettingsTab.LocationInformationCommand", "set LocationName", "tap SaveData", "back",
                "tap LocationCountryCommand", "tap ClickCommand @LocationCountryList.1", "back",
                "tap LocationTypeCommand", "tap ClickCommand @LocationTypeList.1", "back",
                "set CurrentLocationTimeZone @TimeZoneItems.1", "set LocationName lake house", "set City Utrecht", "tap SaveData",
                "tap SettingsTab.LocationInformationCommand", "show");

            Assert.Contains("dialog: WARNING Please enter a location name", output.ToString());
            var details = Assert.IsType<SettingsLocationInfoViewModel>(session.Screen);
            Assert.Equal(("Lake House", "Utrecht"), (details.LocationName, details.City));
            Assert.Equal((Country.NL, TypeOfBuilding.Commercial), (details.Country, details.LocationType));
            Assert.Equal(("Rome", "(UTC+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna"), (details.CurrentLocationTimeZone.TimeZoneId, details.CurrentLocationTimeZone.DisplayName));
            // An hour ahead of the demo's London locations.
            Assert.Equal(Mvx.Resolve<IDemoService>().GetLocation("1").TimeOffset + 60, Mvx.Resolve<IDemoService>().GetLocation("0").TimeOffset);
        }

        /// <summary>
        /// The zones: in order mode the hot water is listed and a dragged order is saved; in rename
        /// mode it is not, a blank name keeps the old one and a new name is saved.
        /// </summary>
        [Fact]
        public void TheZonesAreReorderedAndRenamed()
        {
            var (session, output) = Demo("tap SETTINGS",
                "tap SettingsTab.ShowZonesEditableCommand", "drag 0 2", "tap ZoneOrderSaveData", "back",
                "tap SettingsTab.ShowZonesEditableCommand", "show Zones", "back",
                "tap SettingsTab.ShowZonesRenameCommand", "tap ZoneNameClickCommand @Zones.1", "set Text  ", "tap OK",
                "tap ZoneNameClickCommand @Zones.1", "set Text Study", "tap OK", "show Zones");

            Assert.Contains("Zones = [Kitchen, Living Room, Bedroom, Dining Room, hot water]", output.ToString());
            var zones = Assert.IsType<SettingsZoneListViewModel>(session.Screen);
            Assert.Equal(new[] { "Kitchen", "Study", "Bedroom", "Dining Room" }, zones.Zones.Select(z => z.Name));
        }

        /// <summary>
        /// The settings tab's alert delays: a delay chosen from its picker is saved, and the picker
        /// reopens on the saved delay.
        /// </summary>
        [Fact]
        public void AlertDelaysAreChosenAndSaved()
        {
            var (session, _) = Demo("tap SETTINGS", "tap SettingsTab.NotificationGatewayCommLostCommand", "tap ClickCommand @DurationList.3",
                "tap SettingsTab.NotificationGatewayCommLostCommand");

            var picker = Assert.IsType<SettingsSelectDurationViewModel>(session.Screen);
            Assert.Equal(SettingsNotificationsRequestType.GatewayCommLoss, picker.Type);
            // The picker holds the saved delay as its place in the list: 120 minutes is the fourth.
            Assert.Equal(120, picker.DurationList[picker.CurrentDuration].Value);
        }

        /// <summary>
        /// The comfort alerts: the list, one alert opened with its room among the zone's rooms,
        /// changed and saved, which goes back to the list; a new one cancelled.
        /// </summary>
        [Fact]
        public void CustomAlertsAreListedEditedAndSaved()
        {
            var (session, _) = Demo("tap SETTINGS", "tap SettingsTab.ComfortAlertsCommand");
            var list = Assert.IsType<CustomAlertListViewModel>(session.Screen);
            Until(session, () => list.Alerts?.Count == 3);

            session.Execute("tap Alerts.1.ShowCommand");
            var alert = Assert.IsType<EditCustomAlertViewModel>(session.Screen);
            Until(session, () => alert.Rooms != null);
            Assert.Equal((13, "Kitchen"), (alert.AlertId, alert.Rooms[alert.SelectedRoomIndex]));
            session.Run(new StringReader("set Temperature 18\nset SelectedRoomIndex 3\ntap SaveCommand"));
            Until(session, () => session.Screen == list);

            session.Run(new StringReader("tap AddAlertCommand\ntap CancelCommand"));
            Assert.Same(list, session.Screen);
        }

        /// <summary>The notification recipients of the location are listed by their e-mails.</summary>
        [Fact]
        public void TheAlertRecipientsAreListed()
        {
            var (session, _) = Demo("tap SETTINGS", "tap SettingsTab.AlertRecipientsCommand");

            var recipients = Assert.IsType<SettingsAlertRecipientsViewModel>(session.Screen);
            Assert.Equal(new[] { "jane.doe@email.com", "john.doe@email.com" }, recipients.Recipients.Select(r => r.ToString()));
        }

        /// <summary>The settings tab's thermostat-fault delay, chosen from its picker, is saved; the picker reopens on it.</summary>
        [Fact]
        public void TheThermostatFaultDelayIsSaved()
        {
            var (session, _) = Demo("tap SETTINGS", "tap SettingsTab.NotificationThermostatFaultCommand", "tap ClickCommand @DurationList.3",
                "tap SettingsTab.NotificationThermostatFaultCommand");

            var picker = Assert.IsType<SettingsSelectMinuteDurationViewModel>(session.Screen);
            Assert.Equal(SettingsNotificationsRequestType.ThermostatFault, picker.Type);
            Until(session, () => picker.CurrentDuration == 30);
        }

        /// <summary>The thermostat-fault alert turned off in its picker reopens on off, not on 0 minutes.</summary>
        [Fact]
        public void TheThermostatFaultAlertTurnedOffReopensOnOff()
        {
            var (session, _) = Demo("tap SETTINGS", "tap SettingsTab.NotificationThermostatFaultCommand", "tap ClickCommand @DurationList.0",
                "tap SettingsTab.NotificationThermostatFaultCommand");

            var picker = Assert.IsType<SettingsSelectMinuteDurationViewModel>(session.Screen);
            Until(session, () => picker.CurrentDuration == -1);
        }

        /// <summary>The custom alerts list and an alert open again after back from them.</summary>
        [Fact]
        public void CustomAlertsOpenAgainAfterBack()
        {
            var (session, _) = Demo("tap SETTINGS", "tap SettingsTab.ComfortAlertsCommand", "back", "tap SettingsTab.ComfortAlertsCommand");
            var list = Assert.IsType<CustomAlertListViewModel>(session.Screen);
            Until(session, () => list.Alerts?.Count == 3);

            Run(session, "tap Alerts.1.ShowCommand", "back", "tap Alerts.1.ShowCommand");
            Assert.IsType<EditCustomAlertViewModel>(session.Screen);
        }
    }
}
