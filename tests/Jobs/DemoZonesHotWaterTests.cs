using System;
using System.IO;
using System.Linq;
using Lantalia.App.Core.ViewModels;
using Lantalia.Host;
using Xunit;
using static Tests.Jobs.Launch;

namespace Tests.Jobs
{
    /// <summary>
    /// The room list behind a multi-zone site's rooms (demo mode) and the read-only licence of the
    /// left menu (outside demo mode, where the menu holds it), driven through the host.
    /// </summary>
    [Collection("Mvx")]
    public class DemoZonesHotWaterTests
    {
        /// <summary>
        /// A room of the multi-zone demo site opens the room list on that zone; setting its
        /// temperature while the site's heating is off is refused with a warning.
        /// </summary>
        [Fact]
        public void ARoomOfAMultiZoneSiteOpensTheRoomListAndHeatingOffRefusesASetTemperature()
        {
            var (session, output) = Demo(
                "tap LeftMenuViewModel.MenuItems.GroupedList.0.3.ShowSelectedMenuItem",
                "tap LocationViewModel.ClickCommand @LocationViewModel.Rooms.0",
                "tap Rooms.0.SetRoomTemperature");

            var rooms = Assert.IsType<RoomListViewModel>(session.Screen);
            Assert.Equal("9", rooms.ZoneId);
            Assert.Equal("VOICE THERMOSTAT", rooms.ZoneName);
            Assert.Equal("VOICE THERMOSTAT", Assert.Single(rooms.Rooms).RoomName);
            Assert.Contains("dialog: QUICK ACTION The Heating Off mode is currently active.", output.ToString());
            Assert.DoesNotContain(session.Loaded, v => v is SetTemperatureViewModel);
        }

        /// <summary>
        /// Signed in, the left menu's licence entry opens the read-only licence at the configured
        /// address with the app's language, and the menu marks it as the current screen.
        /// </summary>
        [Fact]
        public void TheLeftMenusLicenceEntryShowsTheReadOnlyLicenceAndMarksItCurrent()
        {
            using (new CloudServices())
            {
                var (session, _) = SignIn("tap LeftMenuViewModel.MenuItems.GroupedList.1.1.ShowSelectedMenuItem");

                var eula = Assert.IsType<EulaReadOnlyViewModel>(session.Screen);
                Assert.Matches(@"^http://127\.0\.0\.1:\d+/eula\?locale=\w\w-\w\w$", eula.EulaUrl);
                Assert.Equal(typeof(EulaReadOnlyViewModel), session.Loaded.OfType<LeftMenuViewModel>().Last().CurrentSubViewModel);
            }
        }

        /// <summary>
        /// A heat-and-cool room (the WIFI THERMOSTAT site's, from its room list) opens set
        /// temperature with its zone's deadband between heat and cool; a permanent change is saved.
        /// </summary>
        [Fact]
        public void AHeatAndCoolRoomsTemperatureIsSetWithItsDeadband()
        {
            var (session, _) = Demo("tap LeftMenuViewModel.MenuItems.GroupedList.0.5.ShowSelectedMenuItem",
                "tap LocationViewModel.ClickCommand @LocationViewModel.Rooms.0", "tap Rooms.0.SetRoomTemperature");
            Assert.Equal(2, Assert.IsType<SetTemperatureViewModel>(session.Screen).SetpointDeadband);

            Run(session, "set TargetHeatTemperature 18", "tap PermanentClicked", "tap SaveButtonClicked");
            var rooms = Assert.IsType<RoomListViewModel>(session.Screen);
            Until(session, () => rooms.Rooms[0].HoldTemperaturePermanently);
            Assert.Equal(18, rooms.Rooms[0].TargetHeatTemperature);
        }
    }
}
