using System;
using System.IO;
using System.Linq;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.NaSchedule;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.Host;
using MvvmCross.Platform;
using Xunit;
using static Tests.Jobs.Launch;

namespace Tests.Jobs
{
    /// <summary>
    /// The comfort jobs in the app's demo mode, driven through the host as a user does: quick
    /// actions, hot water and the zone schedule.
    /// </summary>
    [Collection("Mvx")]
    public class ComfortModeAndScheduleTests
    {
        /// <summary>
        /// A comfort mode tile opens the quick action settings; saving it permanently sets the mode
        /// on the system and closes them, and the location shows it after its reload.
        /// </summary>
        [Fact]
        public void AComfortModeTileSetsTheSystemMode()
        {
            var (session, output) = Demo("tap ComfortSingleZoneTab.QuickActions.1.ItemPressed", "tap SaveClick", "show");

            var settings = session.Loaded.OfType<QuickActionsSettingsViewModel>().Single();
            Assert.Equal(QuickActionType.Away, settings.QuickActionType);
            Assert.True(settings.IsPermanentlySet);
            Assert.Equal(QuickActionType.Away, Mvx.Resolve<IDemoService>().GetEvoTouchSystem("0").QuickActionType);
            Assert.Equal(QuickActionType.Away, session.Loaded.OfType<LocationTabBarControllerViewModel>().Single().ComfortSingleZoneTab.LocalQuickActionType);
            Until(session, () => session.Screen is LocationTabBarControllerViewModel);
        }

        /// <summary>
        /// A day of the zone schedule: a switch point added (a second one at the same time is
        /// refused), one edited and one deleted, the day copied to the next one, and the week saved.
        /// </summary>
        [Fact]
        public void TheZoneScheduleIsEditedCopiedAndSaved()
        {
            var (session, output) = Demo(
                "tap ComfortSingleZoneTab.ShowScheduleDetail", "set CurrentDay 1",
                "tap AddButtonClicked", "set SetUntilTime 06:30", "tap SaveClicked",
                "tap AddButtonClicked", "set SetUntilTime 06:30", "tap SaveClicked", "back", "tap CancelButtonClicked",
                "tap ScheduleData.DaysBase.3.SetPoints.2.CellClicked", "set SetUntilTime 07:00", "tap SaveClicked",
                "tap ScheduleData.DaysBase.3.SetPoints.0.CellClicked", "tap DeleteClicked",
                "tap CopyButtonClicked", "tap DayButtonClicked 1", "tap SaveClicked",
                "tap SaveClicked");

            Assert.Contains("dialog: WARNING A duplicate schedule point cannot be created", output.ToString());
            var times = new[] { "06:30", "07:00", "16:00" };
            var schedule = session.Loaded.OfType<NaScheduleZoneDetailViewModel>().Single();
            Assert.Equal(times, ((Lantalia.App.Core.Models.NaDayModel)schedule.ScheduleData.DaysBase[3]).SetPoints.Select(p => p.SetPointTime.ToString("HH:mm")));
            var saved = Mvx.Resolve<IDemoService>().GetZoneSchedule("0").DailySchedules;
            foreach (var day in new[] { DayOfWeek.Monday, DayOfWeek.Tuesday })
                Assert.Equal(times, saved.Single(d => d.DayOfWeek == day).SwitchPoints.Select(p => p.TimeOfDay.ToString(@"hh\:mm")));
        }

        /// <summary>The single-zone screen's system-mode picker opens; the mode chosen in it is set on the system.</summary>
        [Fact]
        public void TheSystemModePickerSetsTheMode()
        {
            var (session, _) = Demo("tap ComfortSingleZoneTab.EditSystemSettings", "tap ButtonClicked @ButtonData.0", "tap SaveClicked");

            Until(session, () => Mvx.Resolve<IDemoService>().GetEvoTouchSystem("0").QuickActionType == QuickActionType.Eco);
        }
    }
}
