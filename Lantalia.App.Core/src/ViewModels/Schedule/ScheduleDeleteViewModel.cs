/*
 * Lets the user clear the schedule of one or more days for a zone. SetupButtonData preselects the
 * current day and enables every day, and DoSave passes the selected days and the hot water flag to
 * the schedule cache's DeleteSchedule, then reports success or failure through the base class.
 */
using System;
using MvvmCross.Plugins.Messenger;
using System.Collections.Generic;
using Lantalia.App.Core.CacheManager;
using Jallavik.Localisation;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.App.Core.ViewModels.Schedule
{
    public class ScheduleDeleteViewModel : ScheduleSelectableDayBaseViewModel
    {
        private readonly IMvxMessenger _mvxMessenger;

        public ScheduleDeleteViewModel(IScheduleCacheService scheduleCacheService)
            : base(scheduleCacheService)
        {
            InstructionText = "ZoneScheduleDeleteScheduleInstructions".Local();
            SaveButtonText = "ZoneScheduleDeleteScheduleApplyButton".Local();
        }

        /// <summary>
        /// Unlike copy, every day can be chosen and the current day starts selected, so
        /// HasSelectedListItems starts true.
        /// </summary>
        protected override void SetupButtonData()
        {
            base.SetupButtonData();

            var tempButtonData = new List<SelectableButtonModel>();

            int index = 0;

            foreach (var item in Days)
            {
                var button = new SelectableButtonModel
                {
                    IsSelected = item == this.DayOfWeek, Caption = LocalisedDays[index], IsDisabled = false
                };

                tempButtonData.Add(button);

                index++;
            }

            ButtonData = tempButtonData;
            HasSelectedListItems = true;
        }

        protected override void DoSave()
        {
            base.DoSave();

            try
            {
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true, false);
                IsHudDisplayed = true;

                // Days are picked by position: ButtonData[i] is paired with Days[i] for i 0 to 6,
                // the same order SetupButtonData used, so both lists need at least seven entries.
                var tempDays = new List<DayOfWeek>();

                // Build a list of selected days
                for (int i = 0; i < 7; i++)
                {
                    if (ButtonData[i].IsSelected)
                    {
                        tempDays.Add(Days[i]);
                    }
                }

                // IsHotWaterDevice is passed through unchanged; the NA zone detail screen sets it
                // false.
                var result = ScheduleCacheService.DeleteSchedule(ZoneId, tempDays, IsHotWaterDevice);
                
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false, false);
                
                // Only DeleteScheduleSuccess counts as success; other codes and any exception in
                // the block give the same failure message.
                if (result.StatusCode == ErrorCode.DeleteScheduleSuccess)
                {
                    SaveSucceeded("Delete", "ZoneScheduleDeleteScheduleSuccess");
                }
                else
                {
                    SaveFailed("Delete", "GenericErrorUpdating", "DeleteScheduleErrorMessage");
                }
            }
            catch
            {
                SaveFailed("Delete", "GenericErrorUpdating", "DeleteScheduleErrorMessage");
            }
        }
    }
}
