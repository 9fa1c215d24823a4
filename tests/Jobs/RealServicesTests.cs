/*
 * Runs the app's cloud jobs end to end against a CloudServices instance opened in a using block,
 * which lets each test first edit the service's JSON seed. Each test signs in with the Launch
 * helpers, which delete the local store first, and then types command lines into a Session. It
 * checks two things: the request lines the service logged, read through Received or Requests as
 * "METHOD path -> status", and the view-model state after a reload or a wait with Until. The
 * service is created before the app starts, so every call in the test reaches it. Disposing it at
 * the end of the block stops it before the next test, and the "Mvx" collection keeps these tests
 * from running in parallel.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.NaSchedule;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.Host;
using Xunit;
using static Tests.Jobs.Launch;

namespace Tests.Jobs
{
    /// <summary>
    /// The jobs that go to the cloud services outside demo mode, through the real facades and API
    /// wrappers: each test starts the stand-in (stubs/CloudServices, see CloudServices) on a free
    /// loopback port, points a copy of the app's configuration asset at it and drives the app through
    /// the host; a change is checked in what the service received and in what the app reads back.
    /// </summary>
    [Collection("Mvx")]
    public class RealServicesTests
    {
        /// <summary>The left menu's log out: back at the login screen, nothing stored for the next start.</summary>
        static void SignOut(Session session)
        {
            // The menu path picks an item by its position in the grouped list, so if the menu is
            // reordered this tap lands on another item and the screen-type check below fails.
            session.Execute("tap LeftMenuViewModel.MenuItems.GroupedList.1.2.ShowSelectedMenuItem");
            Assert.IsType<LoginViewModel>(session.Screen);
        }

        /// <summary>
        /// Returns the last tab bar among the loaded view models rather than the current screen, so
        /// a test can read it while another page is on top.
        /// </summary>
        static LocationTabBarControllerViewModel TabBar(Session session) =>
            session.Loaded.OfType<LocationTabBarControllerViewModel>().Last();

        [Fact]
        public void SignInRefusesAWrongPasswordAndTakesTheSeedAccountToItsLocation()
        {
            // The living room held at 21° (it would follow its schedule, which gives 21° only at
            // some hours).
            using (new CloudServices(seed =>
            {
                // Walks the seed to the first zone of the first location's first gateway and
                // system, the zone the single-zone tab shows.
                var livingRoom = seed["comfort"]["locations"][0]["status"]["Gateways"][0]["TemperatureControlSystems"][0]["Zones"][0];
                // Both setpoint status records get the same mode so the seeded zone does not
                // contradict itself.
                livingRoom["HeatSetpointStatus"]["SetpointMode"] = "PermanentOverride";
                livingRoom["SetpointStatus"]["SetpointMode"] = "PermanentOverride";
            }))
            {
                // Starts with no typed lines, which leaves the app on the login screen of a fresh
                // install.
                var (session, output) = Start();
                session.Run(new StringReader("set Username alex@example.com\nset Password wrong\ntap ValidateUser\n"));
                Assert.IsType<LoginViewModel>(session.Screen);
                // The host writes each dialog to the output as "dialog: title text", so the
                // refusal is checked there and not on a view model.
                Assert.Contains("dialog: Unable to proceed The email/username or password is incorrect", output.ToString());

                // The error dialog is closed first, so the corrected password is typed on the
                // login screen.
                session.Run(new StringReader("tap OK\nset Password Warm-Home-1\ntap ValidateUser\n"));
                var location = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen).ComfortSingleZoneTab;
                // The location id is the same one the service's paths use in the other tests.
                Assert.Equal("2001", location.LocationId);
                // 21° only holds because the seed put the zone on a permanent override; a
                // schedule-driven zone would vary with the hour.
                Assert.Equal(21.0, location.TargetHeatTemperature);
                SignOut(session);
            }
        }

        [Fact]
        public void ATemperatureSetOnAZoneComesBackFromTheService()
        {
            using (new CloudServices())
            {
                var (session, _) = SignIn();
                // After saving a permanent 23.5°, the manual refresh reads the zone back from the
                // service, so the check below proves a round trip and not just a local copy.
                session.Run(new StringReader("tap ComfortSingleZoneTab.SetRoomTemperature\nset TargetHeatTemperature 23.5\ntap PermanentClicked\ntap SaveButtonClicked\nback\ntap ComfortSingleZoneTab.ManualLocationRefresh\n"));
                var location = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen).ComfortSingleZoneTab;
                Assert.Equal(23.5, location.TargetHeatTemperature);
                SignOut(session);
            }
        }

        [Fact]
        public void AScheduleChangeIsSavedToTheService()
        {
            using (var cloud = new CloudServices())
            {
                var (session, _) = SignIn();
                // Edits one existing setpoint's time on the schedule page, then saves twice.
                session.Run(new StringReader("tap ComfortSingleZoneTab.ShowScheduleDetail\nset CurrentDay 1\ntap ScheduleData.DaysBase.3.SetPoints.1.CellClicked\nset SetUntilTime 09:00\ntap SaveClicked\ntap SaveClicked\n"));
                Assert.IsType<LocationTabBarControllerViewModel>(session.Screen);
                // Received matches an exact logged line, so both the zone id in the path and the
                // 201 answer must agree.
                Assert.True(cloud.Received("PUT /emea/api/v1/temperatureZone/5001/schedule -> 201"));
                // Monday's second point, moved to 09:00, keeps its 18.0° when the schedule is read back.
                Run(session, "tap ComfortSingleZoneTab.ShowScheduleDetail");
                var schedule = Assert.IsType<NaScheduleZoneDetailViewModel>(session.Screen);
                // The reopened schedule page loads its data later, so the code waits for
                // ScheduleData before indexing into it.
                Until(session, () => schedule.ScheduleData != null);
                // DaysBase is cast to NaDayModel to reach its SetPoints.
                var point = ((NaDayModel)schedule.ScheduleData.DaysBase[3]).SetPoints[1];
                Assert.Equal("09:00", point.SetPointTime.ToString("HH:mm"));
                Assert.Equal(18, point.TargetHeatTemperature);
                SignOut(session);
            }
        }

        [Fact]
        public void AComfortModeIsSetOnTheSystemAndReadBack()
        {
            using (var cloud = new CloudServices())
            {
                var (session, _) = SignIn();
                // The second quick action is Away, as the checks below confirm, and SaveClick
                // applies it to the whole system.
                session.Run(new StringReader("tap ComfortSingleZoneTab.QuickActions.1.ItemPressed\ntap SaveClick\n"));

                Assert.True(cloud.Received("PUT /emea/api/v1/temperatureControlSystem/4001/mode -> 201"));
                var comfort = TabBar(session).ComfortSingleZoneTab;
                // The new mode reaches the tab only after the app reads the system back, so the
                // code waits for it before checking text and room state.
                Until(session, () => comfort.QuickActionType == QuickActionType.Away);
                Assert.Equal(QuickActionType.Away, comfort.QuickActionType);
                Assert.Equal("Away mode active", comfort.QuickActionText);
                Assert.Equal(RoomState.Away, comfort.CurrentRoomState);
            }
        }

        [Fact]
        public void AComfortModeUntilADateIsSetAtALocationWithoutDaylightSaving()
        {
            // A location an hour east of UTC that does not switch to summer time.
            using (var cloud = new CloudServices(seed =>
            {
                // Gives the location a fixed 60-minute offset with daylight saving turned off in
                // every field, so the until-date is converted without any summer-time switch.
                var info = seed["comfort"]["locations"][0]["installationInfo"]["LocationInfo"];
                info["UseDaylightSaveSwitching"] = false;
                info["TimeZone"]["OffsetMinutes"] = 60;
                info["TimeZone"]["CurrentOffsetMinutes"] = 60;
                info["TimeZone"]["SupportsDaylightSaving"] = false;
            }))
            {
                var (session, _) = SignIn();
                // SetUntilClicked turns the Away mode into one with an end time before it is
                // saved.
                session.Run(new StringReader("tap ComfortSingleZoneTab.QuickActions.1.ItemPressed\ntap SetUntilClicked\ntap SaveClick\n"));

                Assert.True(cloud.Received("PUT /emea/api/v1/temperatureControlSystem/4001/mode -> 201"));
                var comfort = TabBar(session).ComfortSingleZoneTab;
                Until(session, () => comfort.QuickActionType == QuickActionType.Away);
            }
        }

        [Fact]
        public void HotWaterTurnedOnComesBackFromTheService()
        {
            // An evohome touch controller: the location is a zone list with a hot water row.
            using (var cloud = new CloudServices(seed => seed["comfort"]["locations"][0]["installationInfo"]["Gateways"][0]["TemperatureControlSystems"][0]["ModelType"] = "EvoTouchSTRF"))
            {
                var (session, _) = SignIn();
                // With the touch-controller model type, the location shows a zone list
                // (ComfortTab) in which row 3 is hot water. The reload after going back reads the
                // row from the service again.
                session.Run(new StringReader("tap ComfortTab.Rooms.3.SetRoomTemperature\nset HotWaterStatus DhwOn\ntap PermanentClicked\ntap SaveButtonClicked\nback\ntap LocationTabBarControllerViewModel.ComfortTab.ReloadCommand\n"));

                Assert.True(cloud.Received("PUT /emea/api/v1/domesticHotWater/6001/state -> 201"));
                var hotWater = TabBar(session).ComfortTab.Rooms[3];
                // HoldTemperaturePermanently follows from the PermanentClicked tap, so it shows
                // the saved state has come back.
                Until(session, () => hotWater.HoldTemperaturePermanently);
                Assert.True(hotWater.IsHotWaterCell);
                Assert.Equal(DhwStatus.DhwOn, hotWater.HotWaterStatus);
            }
        }

        [Fact]
        public void ANotificationDelayIsSavedAndReadBack()
        {
            using (var cloud = new CloudServices())
            {
                var (session, _) = SignIn();
                // The second tap on the same command reopens the picker, so the values checked
                // afterwards are the ones read back.
                session.Run(new StringReader("tap SettingsTab.NotificationGatewayCommLostCommand\nset CurrentDuration 120\ntap SettingsTab.NotificationGatewayCommLostCommand\n"));

                // The PUT path carries the location and user ids and must be answered with 204.
                Assert.True(cloud.Received("PUT /emea/api/v1/location/2001/notificationSettings/gatewayLost?userId=1001 -> 204"));
                var picker = Assert.IsType<SettingsSelectDurationViewModel>(session.Screen);
                // CurrentDuration is an index into DurationList here. The wait is for index 3,
                // whose Value must equal the 120 typed.
                Until(session, () => picker.CurrentDuration == 3);
                Assert.Equal(120, picker.DurationList[picker.CurrentDuration].Value);
            }
        }

        [Fact]
        public void LocationDetailsAreSavedAndReadBack()
        {
            using (var cloud = new CloudServices())
            {
                var (session, _) = SignIn();
                // The details page is saved, then reopened from the settings tab, so the name and
                // city below come from a fresh load.
                session.Run(new StringReader("tap SettingsTab.LocationInformationCommand\nset LocationName Cottage\nset City Bath\ntap SaveData\ntap SettingsTab.LocationInformationCommand\n"));

                Assert.True(cloud.Received("PUT /emea/api/v1/location?locationId=2001 -> 204"));
                var details = Assert.IsType<SettingsLocationInfoViewModel>(session.Screen);
                Assert.Equal("Cottage", details.LocationName);
                Assert.Equal("Bath", details.City);
            }
        }

        [Fact]
        public void APasswordChangeRefusesAWrongCurrentPasswordThenTakesTheNewOne()
        {
            using (new CloudServices())
            {
                var (session, output) = SignIn();
                // Opens account settings by menu position, then the password page, and tries a
                // wrong current password.
                session.Run(new StringReader("tap LeftMenuViewModel.MenuItems.GroupedList.1.0.ShowSelectedMenuItem\ntap AccountPasswordCommand\n" +
                    "set PasswordOld Wrong-Pass-9\nset PasswordNew Cosy-Home-2\nset PasswordNewConfirm Cosy-Home-2\ntap UpdatePassword\n"));
                Assert.IsType<AccountSettingsPasswordViewModel>(session.Screen);
                Assert.Contains("dialog: WARNING Current password is incorrect", output.ToString());

                // "back" closes the warning dialog; the password page stays, so only the old
                // password needs retyping.
                session.Run(new StringReader("back\nset PasswordOld Warm-Home-1\ntap UpdatePassword\n"));
                Assert.IsType<AccountSettingsViewModel>(session.Screen);
                // The next sign-in needs the new password.
                session = Session.Start(new StringWriter());
                // The new session starts without FreshInstall and keeps the stored sign-in, so it
                // logs out through the menu and signs in again. Reaching the tab bar proves the
                // service now accepts the new password.
                session.Run(new StringReader("tap LeftMenuViewModel.MenuItems.GroupedList.1.2.ShowSelectedMenuItem\nset Username alex@example.com\nset Password Cosy-Home-2\ntap ValidateUser\n"));
                Assert.IsType<LocationTabBarControllerViewModel>(session.Screen);
            }
        }

        [Fact]
        public void TheSecurityLoginMakesAPinArmsAndDisarmsAndTheNextStartAsksForThePin()
        {
            using (var cloud = new CloudServices())
            {
                var (session, output) = SignIn();
                var security = TabBar(session).SecurityTab;
                session.Run(new StringReader("tap SECURITY\nset SecurityTab.SecurityLoginModel.Username alex.security\nset SecurityTab.SecurityLoginModel.Password Wrong-1\ntap SecurityTab.SecurityLoginModel.ValidateUser\n"));
                Assert.Contains("dialog: Unable to proceed The email/username or password is incorrect", output.ToString());
                // After the refused login the security login model is still the active part of the
                // tab.
                Assert.True(security.SecurityLoginModel.IsActive);

                session.Run(new StringReader("tap OK\nset SecurityTab.SecurityLoginModel.Password Safe-Home-1\ntap SecurityTab.SecurityLoginModel.ValidateUser\nset SecurityTab.SecurityPinModel.Pin 1234\n"));
                // The second PIN entry counts as the confirmation only once the status has moved
                // to ConfirmPin, so the code waits for that first.
                Until(session, () => security.SecurityPinModel.PinStatus == PinViewStatus.ConfirmPin);
                session.Execute("set SecurityTab.SecurityPinModel.Pin 1234");
                var dashboard = security.SecurityDashboardModel;
                // The dashboard becomes active once the PIN is made, and the seeded panel starts
                // disarmed.
                Until(session, () => dashboard.IsActive && dashboard.CurrentSystemStatus == SystemStatus.Disarmed);
                Assert.True(dashboard.IsActive);

                // Mode type 0 arms and mode type 1 disarms, as the PUT paths checked after each
                // tap show.
                session.Execute("tap SecurityTab.SecurityDashboardModel.SecurityModeTypes.0.ItemPressed");
                Until(session, () => dashboard.CurrentSystemStatus == SystemStatus.Armed);
                Assert.True(cloud.Received("PUT /domoweb/panel/commands/arm?isBusy=true -> 200"));
                Assert.Equal(SystemStatus.Armed, dashboard.CurrentSystemStatus);

                session.Execute("tap SecurityTab.SecurityDashboardModel.SecurityModeTypes.1.ItemPressed");
                Until(session, () => dashboard.CurrentSystemStatus == SystemStatus.Disarmed);
                Assert.True(cloud.Received("PUT /domoweb/panel/commands/disarm?isBusy=true -> 200"));
                Assert.Equal(SystemStatus.Disarmed, dashboard.CurrentSystemStatus);

                // The next start asks for the PIN (checked on the phone), then opens a new session.
                int SignIns() { lock (cloud.Requests) return cloud.Requests.Count(r => r == "POST /domoweb/security/authenticate -> 200"); }
                // Records how many security sign-ins the service has logged before the restart.
                // SignIns locks Requests while counting, which keeps it consistent with the
                // service adding entries meanwhile.
                var signIns = SignIns();
                Assert.DoesNotContain("error:", output.ToString());
                // A fresh writer makes the dialog and error checks below see only the restarted
                // app's output.
                output = new StringWriter();
                session = Session.Start(output);
                security = TabBar(session).SecurityTab;
                // The restart keeps the stored data, so the security tab opens asking for the
                // existing PIN rather than a new login.
                Assert.Equal(PinViewStatus.EnterPin, security.SecurityPinModel.PinStatus);
                session.Run(new StringReader("tap SECURITY\nset SecurityTab.SecurityPinModel.Pin 9999\n"));
                Until(session, () => output.ToString().Contains("dialog: Incorrect PIN"));
                Assert.Contains("dialog: Incorrect PIN", output.ToString());
                session.Run(new StringReader("tap OK\nset SecurityTab.SecurityPinModel.Pin 1234\n"));
                Until(session, () => security.SecurityDashboardModel.IsActive);
                Assert.True(security.SecurityDashboardModel.IsActive);
                // The right PIN must add exactly one authenticate request, so the new session
                // signs in to the service once.
                Until(session, () => SignIns() > signIns);
                Assert.Equal(signIns + 1, SignIns());
                Assert.DoesNotContain("error:", output.ToString());
            }
        }

        /// <summary>An empty security-link record leaves the home without a security system, not the sign-in failed.</summary>
        [Fact]
        public void AnEmptySecurityLinkRecordStillTakesTheAccountToItsLocation()
        {
            using (new CloudServices(seed => seed["comfort"]["account"]["vendorData"][0]["Value"] = ""))
            {
                var (session, _) = SignIn();
                // Reaching the location's tab shows the emptied vendor record did not fail the
                // sign-in.
                Assert.Equal("2001", Assert.IsType<LocationTabBarControllerViewModel>(session.Screen).ComfortSingleZoneTab.LocationId);
            }
        }

        [Fact]
        public void ACameraWithoutPicturesIsListedBesideTheOthers()
        {
            // Removes the second picture set, leaving one camera with no pictures.
            using (new CloudServices(seed => seed["security"]["pictureSets"].AsArray().RemoveAt(1)))
            {
                var (session, _, security) = SecuritySignIn();
                var dashboard = security.SecurityDashboardModel;
                // Cameras load after the dashboard opens, so the code waits for both before
                // checking order and names.
                Until(session, () => dashboard.Cameras?.Count == 2);
                Assert.Equal(new[] { "Hall camera", "Garden camera" }, dashboard.Cameras.Select(c => c.Item.Name));
                // The camera without pictures is still listed but has no last activity.
                Assert.Null(dashboard.Cameras[1].Item.LastActivity);
            }
        }

        [Fact]
        public void HotWaterSetUntilATimeComesBackAsATemporaryOverride()
        {
            using (var cloud = new CloudServices(seed => seed["comfort"]["locations"][0]["installationInfo"]["Gateways"][0]["TemperatureControlSystems"][0]["ModelType"] = "EvoTouchSTRF"))
            {
                // Turns hot water off until 21:30 without tapping PermanentClicked, so the state
                // saved is a temporary override.
                var (session, _) = SignIn("tap ComfortTab.Rooms.3.SetRoomTemperature", "set HotWaterStatus DhwOff", "set SetUntilTime 21:30",
                    "tap SaveButtonClicked", "back", "tap LocationTabBarControllerViewModel.ComfortTab.ReloadCommand");

                Assert.True(cloud.Received("PUT /emea/api/v1/domesticHotWater/6001/state -> 201"));
                // Looks the row up again on each call instead of holding one object, so the checks
                // see whatever the tab bar holds after the reload.
                ZoneViewModel HotWater() => TabBar(session).ComfortTab.Rooms[3];
                Until(session, () => HotWater().OverrideActive);
                Assert.Equal(DhwStatus.DhwOff, HotWater().HotWaterStatus);
                Assert.False(HotWater().HoldTemperaturePermanently);
                // ActiveUntil is compared as text in HH:mm, the same form it was typed in.
                Assert.Equal("21:30", HotWater().ActiveUntil);
            }
        }
    }
}
