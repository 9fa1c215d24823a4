/*
 * Drives the weekly schedule screen for one zone that can have heat and cool set points, cool
 * limits, a deadband and fan scheduling. Init stores the cool limits and zone name from the
 * navigation parameters, requests the weekly schedule and sets up the temporary schedule cache.
 * ProcessScheduleResults turns a schedule response into seven NaDayModel entries, padded with
 * wrapped days on Android, and exposes them as ScheduleData. Taps on set-point cells arrive as
 * NaScheduleTableCellClickedMessage and, like the add button, open the switchpoint editor with the
 * zone's limits. DoSave sends the cached zone schedule to the scheduling facade and, on success,
 * closes the view and clears the cache and message subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.ViewModels.NaSchedule
{
    /// <summary>
    /// Cool-side limits and the deadband are held here; heat limits, ZoneId, CurrentDay,
    /// ScheduleData and the schedule cache are inherited from ScheduleZoneDetailViewModelBase.
    /// </summary>
    public class NaScheduleZoneDetailViewModel : ScheduleZoneDetailViewModelBase
    {
        private double _minCoolSetPoint;
        private double _maxCoolSetPoint;
        /// <summary>
        /// Nullable: a null deadband is passed on unchanged to the switchpoint editor.
        /// </summary>
        private double? _setpointDeadband;
        private string _locationName;
        
        public NaScheduleZoneDetailViewModel()
        {
            // The token is kept so CleanupMessages can unsubscribe later; messages are delivered
            // on the main thread, where EditSwitchpoint opens the editor view.
            EditSwitchpointToken = MvxMessenger.SubscribeOnMainThread<NaScheduleTableCellClickedMessage>(EditSwitchpoint);
        }

        public void Init(Parameters parameters)
        {
            // Base initialisation runs first so the shared parameters are in place before the
            // schedule is requested.
            base.Init(parameters);

            MaxCoolSetPoint = parameters.MaxCoolPoint;
            MinCoolSetPoint = parameters.MinCoolPoint;
            SetpointDeadband = parameters.SetpointDeadband;
            LocationName = parameters.ZoneName;
            
            GetWeeklySchedule();
            _scheduleCacheService.SetupTempCache(); 
        }

        /// <summary>
        /// Returns true for any successful response, even one with no zones, in which case
        /// ScheduleData is left as it was; any other status returns false and nothing is changed.
        /// </summary>
        protected override bool ProcessScheduleResults(ResponseData<List<ScheduleZone>> result)
        {
            if (result.Status == ResponseStatus.Success)
            {
                var schedule = result.Content;

                if (schedule.Any())
                {
                    var scheduleModel = new NaSetPointsModel();
                    var setDays = new List<NaDayModel>(); 
                    
                    // Switchpoint limits are taken from the first zone only and later decide each
                    // day's add and delete button states.
                    MinSwitchPoints = schedule[0].ScheduleMinSetPoints;
                    MaxSwitchPoints = schedule[0].ScheduleMaxSetPoints;

                    var totalSwitchPoints = 0;

                    // i runs over DayOfWeek values 0 to 6, Sunday first, and also indexes
                    // DayNames, so the day order in the result follows DayOfWeek.
                    for (var i = 0; i < 7; i++)
                    {
                        // FirstOrDefault on the projection only looks at the first zone's daily
                        // schedules; the result is null when that zone has no entry for day i.
                        var scheduleDay = schedule.Select(x => x.DailySchedules.FirstOrDefault(y => y.DayOfWeek == (DayOfWeek)i)).FirstOrDefault();

                        if (scheduleDay != null)
                        {
                            var days = new List<NaSetPointViewModel>();

                            if (scheduleDay.SwitchPoints.Any())
                            {
                                // Only days with two or more switchpoints add to this count, and
                                // that count is what the analytics event below reports.
                                if (scheduleDay.SwitchPoints.Count >1)
                                {
                                    totalSwitchPoints++;
                                }
                                
                                var switchNo = 0;
                                foreach (var dsp in scheduleDay.SwitchPoints)
                                {
                                    // SetPointTime is built by formatting the switchpoint's time
                                    // of day as text and parsing it back into a DateTime. Fan mode
                                    // is only carried when the location can schedule fans;
                                    // otherwise it stays null and IsFanEnabled on the set point
                                    // stays false.
                                    var setPointModel = new NaSetPointViewModel
                                    {
                                        SetPointTime = Convert.ToDateTime(dsp.TimeOfDay.ToString()),
                                        SystemMode = _locationSettings.SystemModeStatus,
                                        FanMode = _locationSettings.CanScheduleFanMode ? dsp.FanMode : null,
                                        Index = switchNo
                                    };
                                    
                                    // Heat values are kept when the location has heat mode, or
                                    // when it has neither heat nor cool mode; cool values only
                                    // with cool mode. For a cool-only location the heat target
                                    // stays null, so the cell label shows the cool value alone.
                                    if (_locationSettings.HasHeatSystemMode || (!_locationSettings.HasHeatSystemMode && !_locationSettings.HasCoolSystemMode))
                                    {
                                        setPointModel.TargetHeatTemperature = dsp.HeatSetpoint.HasValue ? (double?)dsp.HeatSetpoint.Value : null;
                                    }
                                    
                                    if (_locationSettings.HasCoolSystemMode)
                                    {
                                        setPointModel.TargetCoolTemperature = dsp.CoolSetpoint.HasValue ? (double?)dsp.CoolSetpoint.Value : null;
                                    }
                                    
                                    days.Add(setPointModel);
                                    switchNo++;
                                }
                            }

                            // Button states come from the switchpoint count: with MaxSwitchPoints
                            // 6 and MinSwitchPoints 1, a day with 6 points cannot add and a day
                            // with 1 point cannot delete.
                            var dayModel = new NaDayModel
                            {
                                Name = DayNames[i],
                                SetPoints = days,
                                IsButtonActive = days.Count < MaxSwitchPoints,
                                CanDelete = days.Count > MinSwitchPoints,
                                HasNoSwitchPoints = !days.Any()
                            };

                            setDays.Add(dayModel);
                        }
                        else
                        {
                            // A day missing from the response is shown empty, can take new
                            // switchpoints and has nothing to delete.
                            setDays.Add(new NaDayModel
                            {
                                Name = DayNames[i], SetPoints = new List<NaSetPointViewModel>(), IsButtonActive = true, CanDelete = false, HasNoSwitchPoints = true
                            });   
                        }
                    }
                    
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", "DaysScheduled", "Number of days with a schedule ", totalSwitchPoints));

                    scheduleModel.Days = setDays;

                    // When IIsAndroidService is registered the days list is padded with wrapped
                    // days before binding; otherwise the seven days are used as built.
                    ScheduleData = Mvx.CanResolve<IIsAndroidService>() ? AddTopAndTailDataAndroid(scheduleModel, CyclicRecursionCount) : scheduleModel;
                }

                return true;
            }

            return false;
        }

        private void EditSwitchpoint(NaScheduleTableCellClickedMessage obj)
        {
            // With the 11-entry padded list the current day sits CyclicRecursionCount places
            // further in, so the index is shifted before reading CanDelete; with the plain
            // seven-day list it is used as is.
            var idx = CurrentDay;
            var adjustedIdx = ScheduleData.DaysBase.Count == 11 ? idx + CyclicRecursionCount : idx;
            var parameters = new ScheduleAddEditSwitchPointViewModel.Parameters()
            {
                IsEditing = true,
                DayOfWeek = CurrentDay,
                ZoneId = ZoneId,
                SwitchpointTime = obj.SetPointTime,
                SwitchpointHeatTemperature = obj.SetPointHeatTemperature,
                SwitchpointCoolTemperature = obj.SetPointCoolTemperature,
                Index = obj.Index,
                ShowDeleteButton = ScheduleData.DaysBase[adjustedIdx].CanDelete,
                MaxHeatPoint = this.MaxHeatSetPoint,
                MinHeatPoint = this.MinHeatSetPoint,
                MaxCoolPoint = this.MaxCoolSetPoint,
                MinCoolPoint = this.MinCoolSetPoint,
                SetpointDeadband = this.SetpointDeadband
            };

            // The fan mode is only passed when fan scheduling is allowed and the tapped set point
            // has one; otherwise the parameter keeps its default.
            if (_locationSettings.CanScheduleFanMode)
            {
                if (obj.SetFanMode.HasValue)
                {
                    parameters.SwitchPointFanMode = obj.SetFanMode.Value;
                }
            }

            ShowViewModel<ScheduleAddEditSwitchPointViewModel>(parameters);
        }

        /// <summary>
        /// Adds recursions wrapped days to each end of the week, changing and returning the same
        /// model; null in gives null out. Trace with seven days Sun to Sat and recursions 2: pass
        /// one inserts Sat at the front and appends Sun, pass two inserts Fri and appends Mon,
        /// giving Fri, Sat, Sun to Sat, Sun, Mon, eleven entries. The loop also stops once
        /// tempIterations exceeds twice the current day count.
        /// </summary>
        public NaSetPointsModel AddTopAndTailDataAndroid(NaSetPointsModel model, int recursions)
        {
            var scheduleData = model;

            if (scheduleData == null)
            {
                return null;
            }

            // tempIterations is always i + 1 inside the loop, so each pass reaches further from
            // the ends: index Count - (2i + 1) before the insert, and index 2i + 1 after it.
            var tempIterations = 0;
            
            for(var i = 0; i < recursions; i++)
            {
                tempIterations++;
                var days = scheduleData.Days;
                
                if ((tempIterations) > (2 * days.Count))
                {
                    break;
                }
                
                // copy the last days model and insert at the start
                days.Insert(0,days.ElementAt(days.Count - (i + tempIterations)));

                // copy the first days model and append at the end
                days.Add(days.ElementAt(i + tempIterations));

                scheduleData.Days = days;
            }

            return scheduleData;
        }

        /// <summary>
        /// Subscriptions are released before the base close handling runs.
        /// </summary>
        protected override void CloseViewFromMessage(CloseViewMessage obj)
        {
            CleanupMessages();
            base.CloseViewFromMessage(obj);
        }

        /// <summary>
        /// Clearing the token after disposing makes later calls do nothing, so the repeated calls
        /// from CloseViewFromMessage and DoSave are harmless.
        /// </summary>
        protected override void CleanupMessages()
        {
            base.CleanupMessages();
            
            if (EditSwitchpointToken != null)
            {
                MvxMessenger.Unsubscribe<NaScheduleTableCellClickedMessage>(EditSwitchpointToken);
                EditSwitchpointToken.Dispose();
                EditSwitchpointToken = null;   
            }
        }

        /// <summary>
        /// Sends the zone's schedule from the local cache rather than ScheduleData, so changes made
        /// through the cache, such as by the copy and delete screens, are what get saved.
        /// </summary>
        protected override async Task DoSave()
        {
            // GetScheduleByZoneId is waited on synchronously through Result while the request is
            // built.
            var req = new ZoneScheduleUpdateRequest()
            {
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                ZoneId = ZoneId,
                ZoneSchedules = _scheduleCacheService.GetScheduleByZoneId(ZoneId).Result.Content
            };
            
            // PreApiCall runs before the request; PostApiCall is only called on the success path
            // below.
            PreApiCall();
            var result = await _schedulingFacade.SaveZoneWeekSchedule(req);
            
            if (result.Status == ResponseStatus.Success)
            {
                // On success the view closes, subscriptions and the temporary cache are cleared,
                // and any reissued OAuth tokens are stored before PostApiCall.
                Close(this);
                CleanupMessages();
                _scheduleCacheService.CleanUpCache();
                MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", "On click", "ZoneSaveScheduleClick Succeeded", 0));
                
                UpdateOAuthTokensIfValid(result.IsReauthenticated, result.ReauthenticatedRefreshToken, result.ReauthenticatedAccessToken);
                PostApiCall();   
            }
            else
            {
                // On failure the first error code and DoSave itself are handed to FailedResponse,
                // with the last argument true except on Android.
                FailedResponse(DoSave,  result.Status, result.ErrorResponse[0].Code, "NA ZoneSaveScheduleClick", !Mvx.CanResolve<IIsAndroidService>());
            }
        }

        /// <summary>
        /// Unlike editing, no time or temperatures are passed, and the fan mode starts as Off when
        /// fans can be scheduled.
        /// </summary>
        public override void AddButtonClicked()
        {
            
            var idx = CurrentDay;
            // Same padded-list index shift as in EditSwitchpoint.
            var adjustedIdx = ScheduleData.DaysBase.Count == 11 ? idx + CyclicRecursionCount : idx;
            
            var parameters = new ScheduleAddEditSwitchPointViewModel.Parameters()
            {
                IsEditing = false,
                DayOfWeek = CurrentDay,
                ZoneId = ZoneId,
                MaxHeatPoint = this.MaxHeatSetPoint,
                MinHeatPoint = this.MinHeatSetPoint,
                MaxCoolPoint = this.MaxCoolSetPoint,
                MinCoolPoint = this.MinCoolSetPoint,
                SetpointDeadband = this.SetpointDeadband
            };

            if (_locationSettings.CanScheduleFanMode)
            {
                parameters.SwitchPointFanMode = FanMode.Off;
            }

            // The editor only opens while the day is below MaxSwitchPoints; otherwise the tap does
            // nothing.
            if (ScheduleData.DaysBase[adjustedIdx].IsButtonActive)
            {
                ShowViewModel<ScheduleAddEditSwitchPointViewModel>(parameters);
            }
        }
        
        /// <summary>
        /// Copy and delete both work on CurrentDay of this zone and mark it as not a hot water
        /// device before calling the base handlers.
        /// </summary>
        public void CopyButtonClicked()
        {
            var parameters = new ScheduleSelectableDayBaseViewModel.Parameters()
            {
                DayOfWeek = CurrentDay,
                ZoneId = ZoneId,
                IsHotWaterDevice = false
            };
            
            CopyButtonClicked(parameters);
        }

        public void DeleteButtonClicked()
        {
            var parameters = new ScheduleSelectableDayBaseViewModel.Parameters()
            {
                DayOfWeek = CurrentDay,
                ZoneId = ZoneId,
                IsHotWaterDevice = false
            };
            
            DeleteButtonClicked(parameters);
        }

        public double MinCoolSetPoint
        {
            get
            {
                return _minCoolSetPoint;
            }

            set
            {
                _minCoolSetPoint = value;
                RaisePropertyChanged(() => MinCoolSetPoint);
            }
        }
        
        public double MaxCoolSetPoint
        {
            get
            {
                return _maxCoolSetPoint;
            }

            set
            {
                _maxCoolSetPoint = value;
                RaisePropertyChanged(() => MaxCoolSetPoint);
            }
        }

        public double? SetpointDeadband
        {
            get
            {
                return _setpointDeadband;
            }

            set
            {
                _setpointDeadband = value;
                RaisePropertyChanged(() => SetpointDeadband);
            }
        }

        public string LocationName
        {
            get
            {
                return _locationName;
            }
            
            set
            {
                _locationName = value;
                RaisePropertyChanged(() => LocationName);
            }
        }
        
        /// <summary>
        /// Hides the base Parameters type so Init also receives the cool limits, deadband and zone
        /// name alongside the ParametersBase values.
        /// </summary>
        public new class Parameters : ParametersBase
        {
            public Parameters()
            {
            }

            public double MinCoolPoint { get; set; }
            
            public double MaxCoolPoint { get; set; }

            public double? SetpointDeadband { get; set; }
            
            public string ZoneName { get; set; }


        }
    }
}
