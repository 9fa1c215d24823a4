using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using Lantalia.App.Core.HelpGuides;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.Host;
using Xunit;
using static Tests.Jobs.Launch;

namespace Tests.Jobs
{
    /// <summary>
    /// Help guides, log out and the error and blocker screens a user reaches from the start,
    /// driven through the host: the demo account where the demo leads there, else the stand-in
    /// cloud services with a seed that has what the screen is for (the demo never fails).
    /// </summary>
    [Collection("Mvx")]
    public class DemoErrorScreensTests
    {
        /// <summary>
        /// The temperature screen's help opens the three-step guide; back from the first step stays
        /// there, next walks to the last step, whose button finishes the guide.
        /// </summary>
        [Fact]
        public void TheTemperatureHelpGuideStepsThroughItsThreeVideosAndFinishes()
        {
            var (session, _) = Demo("tap ComfortSingleZoneTab.SetRoomTemperature", "tap ShowHelpGuide true",
                "tap MoveToPreviousPageCommand", "tap MoveToNextPageCommand");

            var guide = Assert.IsType<HelpGuideTempOverrideViewModel>(session.Screen);
            Assert.Equal(3, guide.MaxCount);
            Assert.Equal((1, "temppickerstep2.mp4", "NEXT"), (guide.CurrentIndex, guide.VideoFileName, guide.ButtonText));

            session.Run(new StringReader("tap MoveToNextPageCommand\n"));
            Assert.Equal((2, "I GOT IT"), (guide.CurrentIndex, guide.ButtonText));
            session.Run(new StringReader("tap MoveToNextPageCommand\n"));
            Assert.IsType<SetTemperatureViewModel>(session.Screen);
        }

        /// <summary>
        /// Log out from the menu ends the demo: the login screen with the real services back, and
        /// the demo can be chosen again.
        /// </summary>
        [Fact]
        public void LoggingOutOfTheDemoReturnsToLoginWithTheRealServices()
        {
            var (session, _) = Demo("tap LeftMenuViewModel.MenuItems.GroupedList.1.1.ShowSelectedMenuItem");

            Assert.IsType<LoginViewModel>(session.Screen);
            Assert.False(DemoDetector.IsDemoActive());
            Assert.False(LoginViewModel.LoggingOutStarted);

            session.Run(new StringReader("tap UseDemoData\nback\n"));
            Assert.IsType<LocationTabBarControllerViewModel>(session.Screen);
            Assert.True(DemoDetector.IsDemoActive());
        }

        /// <summary>
        /// The security tab's activity feed: a refresh while the dashboard reads the panel's status
        /// (as after a command) is refused; once armed, a refresh brings today's section with the
        /// arming, then the feed's end.
        /// </summary>
        [Fact]
        public void TheActivityFeedRefreshesToShowTheArmingJustSent()
        {
            // The feed heads the entries of the phone's day "Today": a run that would cross
            // midnight starts in the new day.
            var untilMidnight = DateTime.Today.AddDays(1) - DateTime.Now;
            if (untilMidnight < TimeSpan.FromMinutes(5))
                Thread.Sleep(untilMidnight);
            var (session, output) = Demo("tap SECURITY", "tap SecurityTab.SecurityDashboardModel.SecurityModeTypes.0.ItemPressed");
            var dashboard = ((LocationTabBarControllerViewModel)session.Screen).SecurityTab.SecurityDashboardModel;
            Until(session, () => dashboard.SystemModeText == "ARM");

            // The status read the refresh checks for, set once the dashboard's own has ended (its
            // end would clear the flag).
            Until(session, () => !SecurityDashboardViewModel.IsRetrievingSystemStatus);
            SecurityDashboardViewModel.IsRetrievingSystemStatus = true;
            Run(session, "tap RightMenuViewModel.ReloadCommand", "tap OK");
            SecurityDashboardViewModel.IsRetrievingSystemStatus = false;
            Assert.Contains("dialog: Actions busy Unable to proceed", output.ToString());

            // The dashboard's polls of the cameras and the status refuse a refresh while they run:
            // the user closes the alert and taps again.
            string Feed()
            {
                output.GetStringBuilder().Clear();
                Run(session, "show RightMenuViewModel.ActivityFeedItems.GroupedList.0.Key", "show RightMenuViewModel.ActivityFeedItems.GroupedList.0");
                return output.ToString();
            }
            Until(session, () =>
            {
                if (Feed().Contains("MessageText=\"arm\""))
                    return true;
                Run(session, "tap OK", "tap RightMenuViewModel.ReloadCommand");
                return false;
            });
            var feed = Feed();
            Assert.Contains("GroupedList.0.Key = \"Today\"", feed);
            Assert.Contains("IsLoadingItem=False, IsSelectable=False, IsSelected=False, MessageText=\"arm\"", feed);
            Assert.Contains("IsLastItem=True", feed);
        }

        /// <summary>
        /// An account without locations gets the no-locations screen, not a server error; its
        /// support link asks before opening the browser and its log out returns to login.
        /// </summary>
        [Fact]
        public void AnAccountWithoutLocationsGetsTheNoLocationsScreen()
        {
            using (new CloudServices(seed => seed["comfort"]["locations"] = new JsonArray()))
            {
                var (session, output) = SignIn();
                Assert.IsType<ErrorNoLocationsViewModel>(session.Screen);

                session.Run(new StringReader("tap ClickedSupportLink\ntap ClickedLogout\n"));
                Assert.Contains("dialog: Open link in browser? Requested URL would be loaded in the browser. [OK] [Cancel]", output.ToString());
                Assert.IsType<LoginViewModel>(session.Screen);
            }
        }

        /// <summary>
        /// A location without a gateway shows the no-gateway screen; one whose gateway has no
        /// temperature control system shows the no-system screen.
        /// </summary>
        [Fact]
        public void ALocationWithoutGatewayOrControlSystemShowsWhatIsMissing()
        {
            using (new CloudServices(seed =>
            {
                seed["comfort"]["locations"][0]["installationInfo"]["Gateways"] = new JsonArray();
                seed["comfort"]["locations"][0]["status"]["Gateways"] = new JsonArray();
            }))
            {
                var error = Assert.IsType<ErrorNoGatewaysOrZonesViewModel>(SignIn().Session.Screen);
                Assert.Equal(("2001", "HOME"), (error.LocationId, error.LocationName));
            }
            using (new CloudServices(seed =>
            {
                seed["comfort"]["locations"][0]["installationInfo"]["Gateways"][0]["TemperatureControlSystems"] = new JsonArray();
                seed["comfort"]["locations"][0]["status"]["Gateways"][0]["TemperatureControlSystems"] = new JsonArray();
            }))
            {
                var error = Assert.IsType<ErrorNoTemperatureControlSystemViewModel>(SignIn().Session.Screen);
                Assert.Equal("HOME", error.LocationName);
            }
        }

        /// <summary>A location with no security system linked to the account shows "no system" in its security tab.</summary>
        [Fact]
        public void ALocationWithoutSecuritySystemShowsNoSystemInTheSecurityTab()
        {
            using (new CloudServices(seed => seed["comfort"]["account"]["vendorData"] = new JsonArray()))
            {
                var (session, output) = SignIn();
                session.Run(new StringReader("tap SECURITY\nshow\n"));

                var tabs = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen);
                Assert.Null(tabs.SecurityTab);
                Assert.Equal("NO SYSTEM", tabs.SecurityErrorTab.ErrorSecurityNoSystemTitle);
                Assert.Contains("tabs: COMFORT, [SECURITY], WEATHER, SETTINGS", output.ToString());
            }
        }

        /// <summary>
        /// A start with a kept sign-in while the sign-in service answers "unavailable" shows the
        /// maintenance screen, and retrying while it still does shows it again.
        /// </summary>
        [Fact]
        public void AStartDuringMaintenanceShowsTheMaintenanceScreenUntilItEnds()
        {
            using (new CloudServices())
                Assert.IsType<LocationTabBarControllerViewModel>(SignIn().Session.Screen);
            using (var cloud = new CloudServices(seed => seed["comfort"]["maintenance"] = true))
            {
                var session = Session.Start(new StringWriter());
                Assert.IsType<MaintenanceModeViewModel>(session.Screen);

                session.Run(new StringReader("tap ClickedRetry\n"));
                Assert.IsType<MaintenanceModeViewModel>(session.Screen);
                // The stand-in prints a request once it has answered it.
                int Refusals() { lock (cloud.Requests) return cloud.Requests.Count(r => r == "POST /OAuth/Token -> 503"); }
                Until(session, () => Refusals() >= 2);
                Assert.Equal(2, Refusals());
            }
        }

        /// <summary>
        /// A start with a kept sign-in while the services can't be reached shows the request-failed
        /// screen; retrying tries the sign-in again and fails the same way; log out goes to login.
        /// </summary>
        [Fact]
        public void AStartWithoutTheServicesShowsTheRequestFailedScreen()
        {
            using (var cloud = new CloudServices())
            {
                Assert.IsType<LocationTabBarControllerViewModel>(SignIn().Session.Screen);
                cloud.Stop();

                var output = new StringWriter();
                var session = Session.Start(output);
                Assert.IsType<ErrorRequestViewModel>(session.Screen);
                session.Run(new StringReader("tap ClickedRetry\n"));
                Assert.IsType<ErrorRequestViewModel>(session.Screen);
                Assert.Equal(2, output.ToString().Split('\n').Count(l => l == "screen: ErrorRequestViewModel"));

                session.Run(new StringReader("tap ClickedLogout\n"));
                Assert.IsType<LoginViewModel>(session.Screen);
            }
        }

        /// <summary>A kept sign-in that the service no longer accepts takes the next start to login, with nothing kept.</summary>
        [Fact]
        public void AKeptSignInTheServiceRefusesLeadsToLogin()
        {
            using (new CloudServices())
                Assert.IsType<LocationTabBarControllerViewModel>(SignIn().Session.Screen);
            using (new CloudServices())
            {
                var session = Session.Start(new StringWriter());
                // The new stand-in's first answer may come after the start has settled.
                Until(session, () => session.Screen is LoginViewModel);
                Assert.False(MvvmCross.Platform.Mvx.Resolve<LocalDataStore.Interfaces.ILocalDataStore>().HasCredentialsOAuth());
            }
        }
    }
}
