/*
 * Lets the user copy the current day's schedule for a zone onto other days. SetupButtonData builds
 * one selectable button per day with the source day disabled, and DoSave gathers the selected days
 * and asks the schedule cache to copy DayOfWeek onto them, reporting success or failure through
 * the base class.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Plugins.Messenger;
using Jallavik.Localisation;
using Lantalia.App.Core.CacheManager;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.App.Core.ViewModels.Schedule
{
    public class ScheduleCopyViewModel : ScheduleSelectableDayBaseViewModel
    {
        public ScheduleCopyViewModel(IScheduleCacheService scheduleCacheService)
            : base(scheduleCacheService)
        {
            InstructionText = "ZoneScheduleCopyScheduleInstructions".Local();
            SaveButtonText = "ZoneScheduleCopyScheduleApplyButton".Local();
        }

        /// <summary>
        /// Days and LocalisedDays are read in step by index, so both must hold the same days in the
        /// same order; nothing starts selected, so HasSelectedListItems starts false.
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
                    IsSelected = false,
                    Caption = LocalisedDays[index],
                    IsDisabled = item == this.DayOfWeek
                };

                tempButtonData.Add(button);

                index++;
            }

            ButtonData = tempButtonData;
            HasSelectedListItems = false;
        }

        protected override void DoSave()
        {
            base.DoSave();

            try
            {
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true, false);
                IsHudDisplayed = true;

                // ButtonData[i] is paired with Days[i] for i 0 to 6, so both lists need at least
                // seven entries in the order SetupButtonData built them.
                var tempDays = new List<DayOfWeek>();

                // Build a list of selected days.
                for (int i = 0; i < 7; i++)
                {
                    if (ButtonData[i].IsSelected)
                    {
                        tempDays.Add(Days[i]);
                    }
                }

                var result = ScheduleCacheService.CopySchedule(DayOfWeek, ZoneId, tempDays);

                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false, false);

                // Only the CopyScheduleSuccess status counts as success; any other code, or any
                // exception in the block, gives the same failure message.
                if (result.StatusCode == ErrorCode.CopyScheduleSuccess)
                {
                    SaveSucceeded("Copy", "ZoneScheduleCopyScheduleSuccess");
                }
                else
                {
                    SaveFailed("Copy", "GenericErrorUpdating", "CopyScheduleErrorMessage");
                }
            }
            catch
            {
                SaveFailed("Copy", "GenericErrorUpdating", "CopyScheduleErrorMessage");
            }
        }
    }
}
