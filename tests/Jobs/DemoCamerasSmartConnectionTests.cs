using System;
using System.IO;
using System.Linq;
using System.Threading;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.App.Core.ViewModels.SmartHome;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.Host;
using Xunit;
using static Tests.Jobs.Launch;

namespace Tests.Jobs
{
    /// <summary>
    /// The camera and smart connection jobs in the app's demo mode, driven through the host as a
    /// user does: the demo button, then the security tab's cameras and the settings reached from
    /// the location's tab bar.
    /// </summary>
    [Collection("Mvx")]
    public class DemoCamerasSmartConnectionTests
    {
        const string Dashboard = "SecurityTab.SecurityDashboardModel";

        /// <summary>
        /// The camera grid refuses a second capture while one runs; the cameras are put in another
        /// order in the security settings, which the grid follows once pulled to refresh; a camera
        /// opens on its own page of recordings, a recording on its pictures, and in demo mode a
        /// picture is not shared.
        /// </summary>
        [Fact]
        public void CamerasAreCapturedReorderedAndTheirRecordingsOpened()
        {
            var (session, output) = Demo();
            var dashboard = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen).SecurityTab.SecurityDashboardModel;
            Until(session, () => dashboard.Cameras?.Count == 2);
            Assert.Equal(new[] { "Front door", "Garden" }, dashboard.Cameras.Select(c => c.Item.Name));

            Run(session, $"tap {Dashboard}.Cameras.0.CaptureClicked", $"tap {Dashboard}.Cameras.1.CaptureClicked", "tap OK", "tap OK");
            Assert.Contains("dialog: Cannot capture", output.ToString());

            Run(session, "set NavigateToSettings True", "back", "tap ShowSecurityChangeCameraOrderCommand", "drag 0 1", "tap SecurityCameraOrderSaveData",
                "back", "tap SECURITY", $"tap {Dashboard}.ReloadCommand");
            Until(session, () => dashboard.Cameras[0].Item.Name == "Garden");

            Run(session, $"tap {Dashboard}.CameraClickCommand @{Dashboard}.Cameras.1");
            var recordings = Assert.IsType<SecurityRecordingsListViewModel>(session.Screen);
            Until(session, () => recordings.CurrentRecordingListPage != null);
            // Page 0 holds every camera's recordings, then one page a camera in the grid's order.
            Assert.Equal(new[] { "Garden", "Front door" }, recordings.SecurityRecordingsListPages.Skip(1).Select(p => p.Name));
            Assert.Equal("Front door", recordings.CurrentRecordingListPage.Name);
            Assert.Equal(2, recordings.CurrentRecordingListPage.RecordingsList.Count);

            Run(session, "tap CurrentRecordingListPage.SelectedRecording @CurrentRecordingListPage.RecordingsList.0", "tap SelectNextImageCommand", "tap ShareRecording");
            var detail = Assert.IsType<SecurityRecordingsDetailViewModel>(session.Screen);
            Assert.Equal("Front door", detail.Recording.CameraName);
            Assert.Same(detail.Recording.Images[1], detail.CurrentImage);
            Assert.Contains("dialog: Error updating Failed to save image.", output.ToString());
        }

        /// <summary>
        /// The security settings open the smart connection rules with the demo account's rule for
        /// each alarm mode; the disarmed rule is changed to none.
        /// </summary>
        [Fact]
        public void TheSmartConnectionRulesAreChanged()
        {
            var (session, _) = Demo("set NavigateToSettings True");
            var rules = Assert.IsType<SmartConnectionViewModel>(session.Screen);
            Until(session, () => rules.DisarmedQuickAction != null);
            Assert.Equal(QuickActionType.Economy, rules.ArmedQuickAction);
            Assert.Equal(QuickActionType.Away, rules.PartiallyArmedQuickAction);
            Assert.Equal(QuickActionType.Away, rules.DisarmedQuickAction);

            Run(session, "tap SelectQuickAction Disarmed");
            var choice = Assert.IsType<SmartConnectionSelectQuickActionViewModel>(session.Screen);
            Assert.Equal("Away", choice.QuickActionList.Single(q => q.IsCurrent).Name);
            Assert.DoesNotContain(choice.QuickActionList, q => string.IsNullOrEmpty(q.Name));
            Run(session, "tap ClickCommand @QuickActionList.0");
            Assert.Same(rules, session.Screen);
            Assert.Null(rules.DisarmedQuickAction);
            Assert.Equal("None", rules.DisarmedQuickActionLabel);
        }

        /// <summary>
        /// Outside demo mode (the cloud services' stand-in) a rule whose quick action this app
        /// doesn't know is passed over; the location's other rules are read.
        /// </summary>
        [Fact]
        public void ARuleWithAnUnknownQuickActionIsPassedOver()
        {
            using (new CloudServices(seed => seed["comfort"]["account"]["vendorData"][0]["Value"] = "{\"Locations\": [{\"LocationId\": \"2001\", \"SecurityUsername\": \"alex.security\", " +
                "\"Config\": {\"SeenSmartConnectionInfo\": true, \"SmartConnections\": [{\"armed\": \"Fireplace\"}, {\"disarmed\": \"Away\"}]}}]}"))
            {
                var (session, output, security) = SecuritySignIn();
                Until(session, () => security.SecurityDashboardModel.IsActive);

                Run(session, "tap SETTINGS", "tap SettingsTab.SmartConnectionNavigation 2001");
                var rules = Assert.IsType<SmartConnectionViewModel>(session.Screen);
                Until(session, () => rules.DisarmedQuickAction != null);
                Assert.Equal(QuickActionType.Away, rules.DisarmedQuickAction);
                Assert.Null(rules.ArmedQuickAction);
                Assert.DoesNotContain("error:", output.ToString());
            }
        }

        /// <summary>
        /// A capture started on a camera's page shows as a row that can't be opened until it ends;
        /// in edit mode a delete with nothing selected deletes nothing, and the selected recording
        /// is deleted.
        /// </summary>
        [Fact]
        public void ACapturedRecordingIsListedAndSelectedRecordingsAreDeleted()
        {
            var (session, output) = Demo();
            var dashboard = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen).SecurityTab.SecurityDashboardModel;
            Until(session, () => dashboard.Cameras?.Count == 2);
            Run(session, $"tap {Dashboard}.CameraClickCommand @{Dashboard}.Cameras.1");
            var recordings = Assert.IsType<SecurityRecordingsListViewModel>(session.Screen);
            Until(session, () => recordings.CurrentRecordingListPage != null);
            var seeded = Assert.Single(recordings.CurrentRecordingListPage.RecordingsList).SetId;

            Run(session, "tap CurrentRecordingListPage.CaptureClicked", "tap CurrentRecordingListPage.SelectedRecording @CurrentRecordingListPage.RecordingsList.0");
            Assert.Contains("dialog: Camera capturing is in progress", output.ToString());
            Assert.Same(recordings, session.Screen);
            Run(session, "tap OK", "tap OK");
            Until(session, () => recordings.CurrentRecordingListPage.RecordingsList.Count == 2 && !recordings.IsLoading);

            Run(session, "tap EditClickCommand", "tap DeleteClickCommand", "tap OK");
            Assert.Equal(2, recordings.CurrentRecordingListPage.RecordingsList.Count);
            Run(session, "tap CurrentRecordingListPage.SelectedRecording @CurrentRecordingListPage.RecordingsList.1", "tap DeleteClickCommand", "tap OK");
            Until(session, () => recordings.CurrentRecordingListPage.RecordingsList.Count == 1 && !recordings.IsLoading);
            Assert.NotEqual(seeded, recordings.CurrentRecordingListPage.RecordingsList[0].SetId);
            Assert.False(recordings.IsEditing);
        }

        /// <summary>
        /// Once the rules are read, arming the system sets the armed rule's quick action (eco) on
        /// the heating.
        /// </summary>
        [Fact]
        public void ArmingSetsTheArmedRulesQuickActionOnTheHeating()
        {
            var (session, _) = Demo("set NavigateToSettings True");
            var rules = Assert.IsType<SmartConnectionViewModel>(session.Screen);
            Until(session, () => rules.ArmedQuickAction != null);

            Run(session, "back", "back", "tap SECURITY", $"tap {Dashboard}.SecurityModeTypes.0.ItemPressed");
            var tabs = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen);
            Until(session, () => tabs.SecurityTab.SecurityDashboardModel.SystemModeText == "ARM");
            Run(session, "tap COMFORT");
            Until(session, () => tabs.ComfortSingleZoneTab.QuickActionType == QuickActionType.Economy);
        }

        /// <summary>
        /// Outside demo mode (the cloud services' stand-in) a recording's picture is shared: the
        /// picture is written for the share, the system's chooser is asked to send it, and the
        /// app's own "save image to device" in that chooser saves it.
        /// </summary>
        [Fact]
        public void OutsideDemoModeARecordingsPictureIsShared()
        {
            using (new CloudServices())
            {
                var (session, output, security) = SecuritySignIn();
                Until(session, () => security.SecurityDashboardModel.Cameras?.Count == 2);

                Run(session, $"tap {Dashboard}.AllCamerasClickCommand");
                var recordings = Assert.IsType<SecurityRecordingsListViewModel>(session.Screen);
                Until(session, () => recordings.CurrentRecordingListPage != null);
                Run(session, "tap CurrentRecordingListPage.SelectedRecording @CurrentRecordingListPage.RecordingsList.0");
                var detail = Assert.IsType<SecurityRecordingsDetailViewModel>(session.Screen);
                Until(session, () => detail.CurrentImage?.Image?.Length > 0);
                var shared = Path.Combine(global::Android.App.Application.Context.CacheDir.AbsolutePath, "share_picture", "share_picture.jpg");
                if (File.Exists(shared)) File.Delete(shared);

                Run(session, "tap ShareRecording");
                Assert.Equal(detail.CurrentImage.Image, File.ReadAllBytes(shared));
                Assert.Contains("intent: android.intent.action.CHOOSER Choose an action -> android.intent.action.SEND image/jpeg content://lantalia.app.droid.fileprovider/", output.ToString());
                Run(session, "choose SaveImageActivity");
                Assert.Contains("toast: Image successfully downloaded.", output.ToString());
            }
        }
    }
}
