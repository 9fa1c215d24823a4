using System;
using System.IO;
using System.Linq;
using System.Threading;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.Host;
using Xunit;
using static Tests.Jobs.Launch;

namespace Tests.Jobs
{
    /// <summary>
    /// The security jobs in the app's demo mode, driven through the host as a user does: the demo
    /// button, then the location's security tab and the security settings. The demo account has no
    /// PIN, so a PIN change that goes through is run with the stand-in services.
    /// </summary>
    [Collection("Mvx")]
    public class DemoSecurityTests
    {
        const string Dashboard = "SecurityTab.SecurityDashboardModel";

        /// <summary>
        /// Lets the app's timers and the demo panel's delayed answers come in, as a user waits on the
        /// screen, until the dashboard shows the mode and lights its tile alone (a status poll sets
        /// the text first, then the tiles, on its own thread).
        /// </summary>
        static SecurityDashboardViewModel WaitForMode(Session session, string mode)
        {
            var dashboard = ((LocationTabBarControllerViewModel)session.Screen).SecurityTab.SecurityDashboardModel;
            Until(session, () => dashboard.SystemModeText == mode && dashboard.SecurityModeTypes != null
                && string.Join(",", dashboard.SecurityModeTypes.Where(m => m.IsActive).Select(m => m.Name)) == mode);
            return dashboard;
        }

        /// <summary>
        /// In demo mode the security tab asks for no log-in or PIN: it opens on the dashboard, which
        /// reads the demo panel's mode and offers arm, part-arm and disarm.
        /// </summary>
        [Fact]
        public void TheSecurityTabOpensOnTheDashboardWithoutLogInOrPin()
        {
            var (session, output) = Demo("tap SECURITY");

            Assert.DoesNotContain("error:", output.ToString());
            var security = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen).SecurityTab;
            Assert.False(security.SecurityLoginModel.IsActive);
            Assert.False(security.SecurityPinModel.IsActive);
            Assert.True(security.SecurityDashboardModel.IsActive);
            var dashboard = WaitForMode(session, "DISARM");
            Assert.Equal(new[] { "ARM", "PARTIALLY ARM", "DISARM" }, dashboard.SecurityModeTypes.Select(m => m.Name));
        }

        /// <summary>
        /// The mode tiles part-arm, disarm and arm the demo panel; the mode already on sends
        /// nothing, and while armed part-arm is not offered.
        /// </summary>
        [Fact]
        public void TheDashboardPartArmsDisarmsAndArmsThePanel()
        {
            var (session, _) = Demo("tap SECURITY");
            WaitForMode(session, "DISARM");

            session.Execute($"tap {Dashboard}.SecurityModeTypes.1.ItemPressed");
            var dashboard = WaitForMode(session, "PARTIALLY ARM");
            session.Execute($"tap {Dashboard}.SecurityModeTypes.1.ItemPressed");
            Assert.Equal("PARTIALLY ARM", dashboard.SystemModeText);

            session.Execute($"tap {Dashboard}.SecurityModeTypes.2.ItemPressed");
            WaitForMode(session, "DISARM");
            session.Execute($"tap {Dashboard}.SecurityModeTypes.0.ItemPressed");
            WaitForMode(session, "ARM");
            Assert.Equal(new[] { "ARM", "DISARM" }, dashboard.SecurityModeTypes.Select(m => m.Name));
        }

        /// <summary>
        /// The security settings (reached through the settings tab, past the smart connection
        /// screen) know the panel's part-arm; contacts point to the web portal.
        /// </summary>
        [Fact]
        public void TheSecuritySettingsOfferContactsOnTheWebPortal()
        {
            var (session, output) = Demo("tap SETTINGS", "tap SettingsTab.SmartConnectionNavigation 0", "back", "tap ShowSecurityAlertContactsCommand");

            var settings = Assert.IsType<SettingsSecurityViewModel>(session.Screen);
            Assert.Equal("SECURITY", settings.Title);
            Assert.True(settings.HasPartialArmMode);
            Assert.Contains("dialog: Function not available Contact information not available [Open link in browser?] [Cancel]", output.ToString());
        }

        /// <summary>
        /// Change PIN checks the new PIN's form and its confirmation, then the current PIN against
        /// the stored one; the demo account has no PIN, so a made-up current PIN is refused and
        /// nothing is stored.
        /// </summary>
        [Fact]
        public void ChangingThePinChecksItsFormConfirmationAndTheCurrentPin()
        {
            var (session, output) = Demo("tap SETTINGS", "tap SettingsTab.SmartConnectionNavigation 0", "back", "tap ShowSecurityChangePinCommand",
                "set PinOld 12", "set PinNew 1234", "set PinNewConfirm 1234", "tap ValidateAndUpdatePin", "tap OK",
                "set PinOld 1111", "set PinNewConfirm 1235", "tap ValidateAndUpdatePin", "tap OK",
                "set PinNewConfirm 1234", "tap ValidateAndUpdatePin", "tap OK");

            Assert.IsType<SettingsChangePinViewModel>(session.Screen);
            var text = output.ToString();
            Assert.Contains("dialog: WARNING Your PIN must be 4 digits, numbers only. [OK]", text);
            Assert.Contains("dialog: WARNING PINs must match! [OK]", text);
            Assert.Contains("dialog: WARNING Please enter security PIN for preferred account, [OK]", text);
            var store = MvvmCross.Platform.Mvx.Resolve<Jallavik.LocalDataStore.ILocalDataStore>();
            Assert.Equal("", store.GetStoredLocationSecurityCredentials("0")["securitypin"]);
        }

        /// <summary>
        /// With the stand-in services: the security log-in makes a PIN, the settings change it, and
        /// the next start takes the new PIN.
        /// </summary>
        [Fact]
        public void AChangedPinIsTheOneTheNextStartTakes()
        {
            using (new CloudServices())
            {
                var (session, output, security) = SecuritySignIn();
                Until(session, () => security.SecurityDashboardModel.IsActive);
                // The data-sharing question the tab bar asks outside demo mode, if it is up.
                if (output.ToString().Contains("dialog: Your privacy"))
                    session.Execute("tap Don't allow");

                session.Run(new StringReader("tap SETTINGS\ntap SettingsTab.SmartConnectionNavigation 2001\nback\ntap ShowSecurityChangePinCommand\n" +
                    "set PinOld 1234\nset PinNew 5678\nset PinNewConfirm 5678\ntap ValidateAndUpdatePin\n"));
                Assert.IsType<SettingsSecurityViewModel>(session.Screen);
                var store = MvvmCross.Platform.Mvx.Resolve<Jallavik.LocalDataStore.ILocalDataStore>();
                Assert.Equal("5678", store.GetStoredLocationSecurityCredentials("2001")["securitypin"]);

                output = new StringWriter();
                session = Session.Start(output);
                security = ((LocationTabBarControllerViewModel)session.Screen).SecurityTab;
                session.Run(new StringReader("tap SECURITY\nset SecurityTab.SecurityPinModel.Pin 5678\n"));
                Until(session, () => security.SecurityDashboardModel.IsActive);
                Assert.True(security.SecurityDashboardModel.IsActive);
                Assert.DoesNotContain("error:", output.ToString());
            }
        }

        /// <summary>
        /// Leaving the security tab stops the dashboard; coming back starts it again, so a mode
        /// tile still arms the panel.
        /// </summary>
        [Fact]
        public void TheTilesStillArmThePanelAfterLeavingTheTabAndComingBack()
        {
            var (session, _) = Demo("tap SECURITY");
            WaitForMode(session, "DISARM");

            Run(session, "tap SETTINGS", "tap SECURITY", $"tap {Dashboard}.SecurityModeTypes.0.ItemPressed");
            WaitForMode(session, "ARM");
        }
    }
}
