/*
 * Shows one zone's weekly switchpoint schedule, for either a heating zone or a hot-water device,
 * and opens the add, edit, copy and delete screens for the current day. Init stores the navigation
 * parameters, requests the weekly schedule and sets up a temporary schedule cache.
 * ProcessScheduleResults turns the returned zones into seven day entries, and on Android pads them
 * with wrapped copies at both ends. Cell presses arrive through a messenger subscription made in
 * the constructor and released by CleanupMessages. DoSave sends the cached schedule to the zone or
 * hot-water endpoint and clears the cache on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.App.Core.ViewModels.Schedule
{
    public class ScheduleZoneDetailViewModel : ScheduleZoneDetailViewModelBase
    {
        /// <summary>
        /// DayOfWeek casts to Sunday = 0 through Saturday = 6, the same numbering as the day loop
        /// in ProcessScheduleResults. The subscription token is kept so that CleanupMessages can
        /// release it.
        /// </summary>
        public ScheduleZoneDetailViewModel()
        {
            // index of todays day of week
            CurrentDay = (int) DateTime.Now.DayOfWeek;
           //subscribe to message that is sent when a cell has been pressed in any table and opens 
            EditSwitchpointToken = MvxMessenger.SubscribeOnMainThread<ScheduleTableCellClickedMessage>(EditSwitchpoint);
        }

        private bool _isHotWaterControl;
	    private string _zoneName;
        

        /// <summary>
        /// Navigation parameters that add the device type and the zone name to the base parameters.
        /// </summary>
        public class Parameters: ParametersBase
        {
            public Parameters() {}
            public bool IsHotWaterDevice { get; set; }
			public string ZoneName { get; set; }
        }


        /// <summary>
        /// IsHotWaterDevice is assigned before GetWeeklySchedule because ProcessScheduleResults
        /// copies it into every SetPointViewModel it builds.
        /// </summary>
        public void Init(Parameters parameters)
        {
            base.Init(parameters);
	        ZoneName = parameters.ZoneName;
            IsHotWaterDevice = parameters.IsHotWaterDevice;
            GetWeeklySchedule();
            _scheduleCacheService.SetupTempCache();
        }

        public bool IsHotWaterDevice
        {
            get { return _isHotWaterControl; }
            set
            {
                _isHotWaterControl = value;
                RaisePropertyChanged(() => IsHotWaterDevice);
            }
        }

	    public string ZoneName
	    {
		    get { return _zoneName; }
		    set
		    {
			    _zoneName = value;
			    RaisePropertyChanged(() => ZoneName);
		    }
	    }

        /// <summary>
        /// Returns true for any successful response, including an empty zone list, which leaves
        /// ScheduleData unchanged. Returns false for any other status. The minimum and maximum
        /// switchpoint counts come from the first zone only.
        /// </summary>
        protected override bool ProcessScheduleResults(ResponseData<List<ScheduleZone>> result)
        {
            if (result.Status == ResponseStatus.Success)
            {
                var scheduleZones = result.Content;
                if (scheduleZones.Any())
                {
                    var model = new SetPointsModel();
                    var dayList = new List<DayModel>();

                    MinSwitchPoints = scheduleZones[0].ScheduleMinSetPoints;
                    MaxSwitchPoints = scheduleZones[0].ScheduleMaxSetPoints;

                    var setPointDays = 0;

                    // seven days in a week
                    for (var day = 0; day < 7; day++)
                    {
                        // Select maps each zone to its entry for this day, or to null. The outer
                        // FirstOrDefault then takes the first element, so only the first zone's
                        // entry is used, even when it is null.
                        var dailySchedules = scheduleZones
                            .Select(x => x.DailySchedules.FirstOrDefault(y => (int) y.DayOfWeek == day))
                            .FirstOrDefault();

                        if (dailySchedules != null)
                        {
                            var switchpointsViewModels = new List<SetPointViewModel>();

                            if (dailySchedules.SwitchPoints.Any())
                            {
                                // setPointDays counts days with two or more switchpoints. A day
                                // with one switchpoint is not counted.
                                if (dailySchedules.SwitchPoints.Count > 1)
                                {
                                    setPointDays++;
                                }
                                // Index is the switchpoint's position within its own day. It
                                // travels back in the cell-click message and is passed on to the
                                // edit screen.
                                var index = 0; // this index to one for every day (not week) of the zone.
                                foreach (var sw in dailySchedules.SwitchPoints)
                                {
                                    var setPoint = new SetPointViewModel
                                    {
                                        SetPointTime = Convert.ToDateTime(sw.TimeOfDay.ToString()),
                                        TargetHeatTemperature = (double?) sw.HeatSetpoint,
                                        IsHotWater = IsHotWaterDevice,
                                        Index = index
                                    };
                                    switchpointsViewModels.Add(setPoint);
                                    index++;
                                }
                            }

                            // For example, with MaxSwitchPoints 6, a day holding 6 switchpoints
                            // disables the add button. With MinSwitchPoints 1, a day holding 1
                            // switchpoint cannot delete.
                            var dayViewModel = new DayModel
                            {
                                Name = DayNames[day],
                                SetPoints = switchpointsViewModels,
                                IsButtonActive = switchpointsViewModels.Count < MaxSwitchPoints,
                                CanDelete = switchpointsViewModels.Count > MinSwitchPoints,
                                HasNoSwitchPoints = !switchpointsViewModels.Any()
                            };
                            dayList.Add(dayViewModel);
                        }
                        else
                        {
                            // A day with no daily schedule still gets an entry. It is empty,
                            // allows adding and does not allow deleting.
                            dayList.Add(new DayModel
                            {
                                Name = DayNames[day],
                                SetPoints = new List<SetPointViewModel>(),
                                IsButtonActive = true,
                                CanDelete = false,
                                HasNoSwitchPoints = true
                            });
                        }
                    }
                    // The analytics event carries the count from the loop, that is, days with more
                    // than one switchpoint.
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", "DaysScheduled", "Number of days with a schedule ", setPointDays));
                    model.Days = dayList;
                    //Now we've got our model set up we need to push any extra data around it to fix sizing issues if we're using android
                    ScheduleData = Mvx.CanResolve<IIsAndroidService>() ? AddTopAndTailDataAndroid(model, CyclicRecursionCount) : model;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles a press on any schedule cell. The day always comes from CurrentDay rather than
        /// from the message; the time, temperature, index and hot-water flag come from the message.
        /// </summary>
        private void EditSwitchpoint(ScheduleTableCellClickedMessage obj)
        {
            //get today's day and get the iten that matchesT his in the data we retrieved from the api
            var day = CurrentDay;
            // An 11-entry list is the padded Android form, in which the real days start after the
            // prepended copies, so the index is shifted by CyclicRecursionCount. Otherwise
            // CurrentDay indexes the list directly.
            var index = ScheduleData.DaysBase.Count == 11 ? day + CyclicRecursionCount : day;

            ShowViewModel<ScheduleAddEditSwitchPointViewModel>(new ScheduleAddEditSwitchPointViewModel.Parameters
            {
                IsEditing = true,
                DayOfWeek = CurrentDay,
                ZoneId = ZoneId,
                SwitchpointTime = obj.SetPointTime,
                IsHotWaterDevice = obj.IsHotWater,
                SwitchpointHeatTemperature = obj.SetPointHeatTemperature,
                Index = obj.Index,
                ShowDeleteButton = ScheduleData.DaysBase[index].CanDelete,
                MaxHeatPoint = MaxHeatSetPoint,
                MinHeatPoint = MinHeatSetPoint
            });
        }

        /// <summary>
        /// Wraps days around both ends of the list in place and returns the same model. With
        /// recursions 2, Sun..Sat becomes Fri, Sat, Sun..Sat, Sun, Mon. The first pass prepends Sat
        /// and appends Sun; the second prepends Fri and appends Mon. That gives 11 entries, with
        /// Sunday at index 2.
        /// </summary>
        public SetPointsModel AddTopAndTailDataAndroid(SetPointsModel model, int recursions)
        {
            var zoneScheduleDays = model;
            if (zoneScheduleDays != null)
            {
                var maxInsertions = 0;
                for (var i = 0; i < recursions; i++)
                {
                    maxInsertions++;
                    var m = zoneScheduleDays.Days;
                    // Stops early once the insertion count exceeds twice the current number of
                    // days.
                    if (maxInsertions > m.Count * 2)
                    {
                        break;
                    }

                    // Each insertion shifts the list, so both lookups offset by i + maxInsertions
                    // to reach the next day inward from each end.
                    m.Insert(0, m.ElementAt(m.Count - (i + maxInsertions)));
                    m.Add(m.ElementAt(i + maxInsertions));
                    
                    zoneScheduleDays.Days = m;
                }
            }
            return model;
        }

        /// <summary>
        /// Unsubscribes from cell clicks before the base class closes the view.
        /// </summary>
        protected override void CloseViewFromMessage(CloseViewMessage obj)
        {
            CleanupMessages();
            base.CloseViewFromMessage(obj);
        }

        /// <summary>
        /// Can be called repeatedly. Once the token has been disposed and set to null, later calls
        /// return straight after the base cleanup. DoSave calls it after Close, and the close
        /// message handler calls it as well.
        /// </summary>
        protected override void CleanupMessages()
        {
            base.CleanupMessages();

            if (EditSwitchpointToken == null)
                return;
            MvxMessenger.Unsubscribe<ScheduleTableCellClickedMessage>(EditSwitchpointToken);
            EditSwitchpointToken.Dispose();
            EditSwitchpointToken = null;
        }

        /// <summary>
        /// Chooses the zone or hot-water save request by _isHotWaterControl. The hot-water request
        /// uses ZoneId as its DhwId. Both take the schedule held by the cache service and wait for
        /// it synchronously through .Result.
        /// </summary>
        protected override async Task DoSave()
        {
            if (!_isHotWaterControl)
            {
                var request = new ZoneScheduleUpdateRequest
                {
                    AccessToken = CoreConfigSettings.AccessTokenInMemory,
                    RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                    ZoneId = ZoneId,
                    ZoneSchedules = _scheduleCacheService.GetScheduleByZoneId(ZoneId).Result.Content
                };
              

                // PreApiCall and PostApiCall surround the request. PostApiCall runs only on
                // success; the failure path hands control to FailedResponse instead.
                PreApiCall();
                var response = await _schedulingFacade.SaveZoneWeekSchedule(request);

                if (response.Status == ResponseStatus.Success)
                {
                    // On success the view closes, the subscription is released and the temporary
                    // cache is cleared, so a later open starts from a fresh cache.
                    Close(this);
                    CleanupMessages();
                    _scheduleCacheService.CleanUpCache();
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", "On click","ZoneSaveScheduleClick Succeeded"));
                    UpdateOAuthTokensIfValid(response.IsReauthenticated, response.ReauthenticatedRefreshToken,
                        response.ReauthenticatedAccessToken);
                    PostApiCall();
                }
                else
                {
                    // FailedResponse receives DoSave itself, the status, the first error code and
                    // an event name. The last argument is true when no Android service is
                    // registered.
                    FailedResponse(DoSave, response.Status, response.ErrorResponse[0].Code, "ZoneSaveScheduleClick", !Mvx.CanResolve<IIsAndroidService>());
                }
            }
            else
            {
                var request = new DhwScheduleUpdateRequest
                {
                    AccessToken = CoreConfigSettings.AccessTokenInMemory,
                    RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                    DhwId = ZoneId,
                    DhwSchedules = _scheduleCacheService.GetScheduleByZoneId(ZoneId).Result.Content
                };

                PreApiCall();
                var response = await _schedulingFacade.SaveDhwWeekSchedule(request);
                 if (response.Status == ResponseStatus.Success)
                {
                    // This branch runs PostApiCall before closing and cleaning up, the reverse of
                    // the zone branch.
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", "On click","DHWSaveScheduleClick Succeeded"));
                    UpdateOAuthTokensIfValid(response.IsReauthenticated, response.ReauthenticatedRefreshToken,
                        response.ReauthenticatedAccessToken);
                    PostApiCall();
                    Close(this);
                    CleanupMessages();
                    _scheduleCacheService.CleanUpCache();
                }
                else
                {
                    FailedResponse(DoSave, response.Status, response.ErrorResponse[0].Code, "DHWSaveScheduleClick", !Mvx.CanResolve<IIsAndroidService>());
                }
            }
        }

        /// <summary>
        /// Opens the add screen only while the current day is below its maximum switchpoint count,
        /// with the day chosen by the same index mapping as EditSwitchpoint. A new switchpoint
        /// starts at a heat temperature of 15.
        /// </summary>
        public override void AddButtonClicked()
        {
//            get today's day and get the iten that matches T his in the data we retrieved from the api
            var day = CurrentDay;
            var index = ScheduleData.DaysBase.Count == 11 ? day + CyclicRecursionCount : day;

            if (ScheduleData.DaysBase[index].IsButtonActive)
            {
                ShowViewModel<ScheduleAddEditSwitchPointViewModel>(new ScheduleAddEditSwitchPointViewModel.Parameters
                {
                    IsEditing = false,
                    DayOfWeek = CurrentDay,
                    ZoneId = ZoneId,
                    SwitchpointHeatTemperature = 15,
                    IsHotWaterDevice = IsHotWaterDevice,
                    MaxHeatPoint = MaxHeatSetPoint,
                    MinHeatPoint = MinHeatSetPoint
                });
            }
        }

        /// <summary>
        /// Passes the current day, zone and device type to the base copy handler.
        /// </summary>
        public void CopyButtonClicked()
        {
            CopyButtonClicked(new ScheduleSelectableDayBaseViewModel.Parameters
            {
                DayOfWeek = CurrentDay,
                ZoneId = ZoneId,
                IsHotWaterDevice = IsHotWaterDevice
            });
        }

        /// <summary>
        /// Passes the current day, zone and device type to the base delete handler.
        /// </summary>
        public void DeleteButtonClicked()
        {
            DeleteButtonClicked(new ScheduleSelectableDayBaseViewModel.Parameters
            {
                DayOfWeek = CurrentDay,
                ZoneId = ZoneId,
                IsHotWaterDevice = IsHotWaterDevice
            });
        }
    }
}
