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
    /// The comfort jobs in the app's own demo mode, driven through the host as a user would: start,
    /// the login screen's demo button, then the screens the demo data leads to.
    /// </summary>
    [Collection("Mvx")]
    public class DemoComfortTests
    {
        [Fact]
        public void TheDemoButtonLogsInToTheDemoAccountsFirstSite()
        {
            // A user name without a password leaves login off; the demo button goes in regardless.
            var (session, output) = Start("set Username someone@example.com", "show", "tap UseDemoData", "back");
            var text = output.ToString();

            Assert.Contains("  AllowLogin = False", text);
            Assert.Contains("dialog: Demo mode The app will use sample information.", text);
            var site = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen);
            Assert.Equal("EVOHOME SYSTEM", site.ComfortSingleZoneTab.LocationName);
            var menu = session.Loaded.OfType<LeftMenuViewModel>().Last();
            Assert.Equal(7, menu.MenuItems.GroupedList[0].Count);
            // In demo mode the account section has no licence entry: settings, log out, version.
            Assert.Equal(3, menu.MenuItems.GroupedList[1].Count);
        }

        [Fact]
        public void ChoosingSitesFromTheMenuShowsTheirZonesWithTemperatures()
        {
            var (session, _) = Demo("tap LeftMenuViewModel.MenuItems.GroupedList.0.3.ShowSelectedMenuItem");

            var multi = Assert.IsType<LocationViewModel>(session.Screen);
            Assert.Equal("VOICE THERMOSTAT", multi.LocationName);
            var room = Assert.Single(multi.Rooms);
            Assert.Equal("VOICE THERMOSTAT", room.RoomName);

            session.Run(new StringReader("tap LeftMenuViewModel.MenuItems.GroupedList.0.0.ShowSelectedMenuItem\n"));
            var single = Assert.IsType<LocationSingleZoneViewModel>(session.Screen);
            Assert.Equal("EVOHOME SYSTEM", single.LocationName);
            Assert.Equal("BEDROOM", single.RoomName);
            Assert.Equal(20, single.CurrentTemperature);
            Assert.Equal(21, single.TargetHeatTemperature);
        }

        [Fact]
        public void AZonesTemperatureIsSetUntilATimePermanentlyAndCancelled()
        {
            var (session, _) = Demo("tap ComfortSingleZoneTab.SetRoomTemperature", "set TargetHeatTemperature 23.5", "tap SetUntilButtonClicked", "tap SaveButtonClicked");
            var zone = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen).ComfortSingleZoneTab;
            Assert.Equal(23.5, zone.TargetHeatTemperature);
            Assert.True(zone.OverrideActive);
            Assert.False(zone.HoldTemperaturePermanently);

            session.Run(new StringReader("tap ComfortSingleZoneTab.SetRoomTemperature\ntap PermanentClicked\nset TargetHeatTemperature 19\ntap SaveButtonClicked\n"));
            Assert.IsType<LocationTabBarControllerViewModel>(session.Screen);
            Assert.Equal(19, zone.TargetHeatTemperature);
            Assert.True(zone.HoldTemperaturePermanently);

            session.Run(new StringReader("tap ComfortSingleZoneTab.SetRoomTemperature\ntap CancelOverrideClicked\n"));
            Assert.IsType<LocationTabBarControllerViewModel>(session.Screen);
            Assert.False(zone.OverrideActive);
            Assert.Equal(21, zone.TargetHeatTemperature);
        }

        /// <summary>The left menu's version row reads the app's version, as the start's version tracking reads it.</summary>
        [Fact]
        public void TheLeftMenuShowsTheAppsVersion()
        {
            var (session, _) = Demo();

            Assert.Equal("VERSION: " + Xamarin.Essentials.AppInfo.VersionString, session.Loaded.OfType<LeftMenuViewModel>().Last().MenuItems.GroupedList[1].Last().Caption);
        }
    }
}
