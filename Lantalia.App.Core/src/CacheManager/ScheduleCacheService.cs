/*
 * Keeps one location's weekly heating schedule in memory and lets the UI edit its zone switch
 * points locally. GetScheduleByLocationId fetches the schedule through the scheduling facade and
 * reuses it for five minutes. GetScheduleByZoneId and LocationHasSchedules read from that cache,
 * fetching the current location first if it is empty. The add, edit, delete and copy methods
 * change the cached object in place and report an ErrorCode. A deep-copied baseline taken after
 * each fetch or by SetupTempCache lets CancelChanges roll those edits back.
 */
using MvvmCross.Platform;
using LocalDataStore.Interfaces;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.Services.Config;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.App.Core.CacheManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    internal class ScheduleCacheService : IScheduleCacheService
    {
        /// <summary>
        /// How long a fetched schedule is reused before GetScheduleByLocationId asks the facade
        /// again.
        /// </summary>
        private readonly TimeSpan _cacheLength = new TimeSpan(0, 5, 0);
        private ISchedulingFacade _schedulingFacade;
        private ICoreConfigSettingsService _coreConfigSettingsService;
        private ILocalDataStore _localDataStore;
        private ILocationSettings _locationSettings;
        /// <summary>
        /// Working copy of the schedule. Every edit method changes this object directly, so callers
        /// holding the returned Content see the edits too.
        /// </summary>
        private LocationWeekScheduleResponse _locationSchedule;
        /// <summary>
        /// Deep-copied snapshot used by CancelChanges to undo local edits. It is null when there is
        /// nothing to roll back to.
        /// </summary>
        private LocationWeekScheduleResponse _locationScheduleNoEdits;
        /// <summary>
        /// UTC time of the last successful fetch. It starts at DateTime.MinValue, but a null
        /// _locationSchedule forces a fetch in that case anyway.
        /// </summary>
        private DateTime _timeStamp;
                
        public ScheduleCacheService()
        {
            // Resolves dependencies now; every public method except the cache helpers resolves
            // them again through Init before use.
            this.Init();
        }

        private void Init()
        {
            // Reads the current registrations from the Mvx container on each call, so later
            // re-registrations are picked up.
            this._schedulingFacade = Mvx.Resolve<ISchedulingFacade>();
            this._coreConfigSettingsService = Mvx.Resolve<ICoreConfigSettingsService>();
            this._localDataStore = Mvx.Resolve<ILocalDataStore>();
            this._locationSettings = Mvx.Resolve<ILocationSettings>();
        }

        public async Task<ResponseData<LocationWeekScheduleResponse>> GetScheduleByLocationId(string locationId)
        {
            // Same as the two-argument overload without forcing, so a fresh cached schedule is
            // returned as is.
            return await this.GetScheduleByLocationId(locationId, false);
        }

        public async Task<ResponseData<LocationWeekScheduleResponse>> GetScheduleByLocationId(string locationId, bool forceUpdate)
        {
            this.Init();
            // Fetches when there is no cache, the location changed, a refresh is forced or the
            // cache is older than five minutes. Example: fetched at 10:00 UTC, a call at 10:04
            // returns the cache (with any local edits) and a call at 10:06 fetches again.
            if (this._locationSchedule == null || locationId != this._locationSchedule.LocationId || forceUpdate || this._timeStamp.Add(this._cacheLength).CompareTo(DateTime.UtcNow) < 0)
            {
                // The baseline is dropped before the request, so even if the fetch fails,
                // CancelChanges has nothing to restore from until a new baseline is taken.
                this._locationScheduleNoEdits = null; //if forcing refresh from api need to make sure we dont have baseline schedule anymroe

                // Sends the in-memory access token along with the stored refresh token, so the
                // facade can re-authenticate if needed.
                var request = new LocationWeekScheduleRequest()
                {
                    LocationId = locationId,
                    AccessToken = _coreConfigSettingsService.AccessTokenInMemory,
                    RefreshToken = _localDataStore.GetCurrentRefreshToken(),
                };

                var response = await this._schedulingFacade.GetLocationWeekSchedule(request);

                if (response.Status == ResponseStatus.Success)
                {
                    // On success the cache, timestamp and baseline are all replaced, discarding
                    // any unsaved local edits.
                    this._locationSchedule = response.Content;
                    this._timeStamp = DateTime.UtcNow;
                    // The baseline is a deep copy, so later in-place edits to _locationSchedule
                    // leave it untouched.
                    this._locationScheduleNoEdits = this._locationSchedule.DeepCopy();

                    if (response.IsReauthenticated)
                    {
                        // Saves the renewed tokens the facade returned, so later requests use
                        // them.
                        this._localDataStore.UpdateTokens(response.ReauthenticatedRefreshToken, response.ReauthenticatedAccessToken);
                    }

                    return new ResponseData<LocationWeekScheduleResponse>
                    {
                        Content = this._locationSchedule,
                        Status = response.Status
                    };
                }

                // On failure the old _locationSchedule and _timeStamp stay as they were, so the
                // next call retries the fetch.
                return new ResponseData<LocationWeekScheduleResponse>
                {
                    Status = ResponseStatus.Failure,
                    ErrorResponse = response.ErrorResponse
                };
            }
            // Cache hit: returns the same object instance, not a copy.
            return new ResponseData<LocationWeekScheduleResponse>
            {
                Content = this._locationSchedule,
                Status = ResponseStatus.Success
            };
        }

        public async Task<ResponseData<List<ScheduleZone>>> GetScheduleByZoneId(string zoneId)
        {
            // Fills an empty cache from the current location. If the cache already holds a
            // schedule, it is used whatever its age or location.
            this.Init();
            try
            {
                if (this._locationSchedule == null)
                {
                    this._locationScheduleNoEdits = null;
                    var response = await this.GetScheduleByLocationId(this._locationSettings.CurrentLocationID);

                    // GetScheduleByLocationId only returns Success or Failure, so anything else
                    // here means the cache is now filled.
                    if (response.Status == ResponseStatus.Failure)
                    {
                        return new ResponseData<List<ScheduleZone>>
                        {
                            Status = response.Status,
                            ErrorResponse = response.ErrorResponse,
                            AggregateException = response.AggregateException,
                            Content = null
                        };
                    }
                }

                // Collects every zone schedule with a matching id; an empty result is reported as
                // NoZoneSchedule, not as success with an empty list.
                var data = this._locationSchedule.ZoneSchedules.Where(x => x.ZoneId == zoneId).ToList();

                if (data.Count() > 0)
                {
                    return new ResponseData<List<ScheduleZone>>
                    {
                        Status = ResponseStatus.Success,
                        Content = data
                    };
                }
         

                var errorResp = new List<ErrorResponse>();
                errorResp.Add(new ErrorResponse {Code = ErrorCode.NoZoneSchedule});
                return new ResponseData<List<ScheduleZone>>
                {
                    Status = ResponseStatus.Failure,
                    ErrorResponse = errorResp,
                    Content = null
                };
            }
            catch (Exception)
            {
                // Any exception, for example a null ZoneSchedules collection, is reported with the
                // same NoZoneSchedule code as a missing zone.
                var errorResp = new List<ErrorResponse>();
                errorResp.Add(new ErrorResponse {Code = ErrorCode.NoZoneSchedule});
                return new ResponseData<List<ScheduleZone>>
                {
                    Status = ResponseStatus.Failure,
                    ErrorResponse = errorResp,
                    Content = null
                };
            }
        }

        /// <summary>
        /// Fills the cache the same way as GetScheduleByZoneId, then reports the HasSchedule flag
        /// of the first zone with this id. A failed load, an unknown zone or any exception gives
        /// false.
        /// </summary>
        public async Task<bool> LocationHasSchedules(string zoneId)
        {
            this.Init();
            try
            {
                if (this._locationSchedule == null)
                {
                    this._locationScheduleNoEdits = null;
                    var response = await this.GetScheduleByLocationId(this._locationSettings.CurrentLocationID);

                    if (response.Status == ResponseStatus.Failure)
                    {
                        return false;
                    }
                }
                var data = this._locationSchedule.ZoneSchedules.FirstOrDefault(x => x.ZoneId ==zoneId);
                if (data != null)
                {
                    return data.HasSchedule;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a switch point to one zone and day of the cached schedule only; nothing is sent to
        /// the API here. The day is created if missing.
        /// </summary>
        public ScheduleCacheUpdateResponse AddZoneSwitchPoint(ScheduleZoneSwitchPoint setPoint, string zoneId, DayOfWeek dayOfWeek, bool forceUpdateApi = false)
        {
            this.Init();
            if (this._locationSchedule == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.LibraryCacheDataNotFound
                };
            }

            var zone = this.GetZoneSchedule(zoneId);

            if (zone == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.ZoneNotFound
                };
            }
            
            var zoneDay = this.GetZoneDailySchedule(dayOfWeek, zone);

            if (zoneDay == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.DayOfScheduleNotFound
                };
            }


            // Times must be unique within a day. A point at the same TimeOfDay is rejected with or
            // without forceUpdateApi, and the list is left unchanged.
            List<ScheduleZoneSwitchPoint> exisitingSwithcSetPointsAtTime = zoneDay.SwitchPoints.Where(x => x.TimeOfDay == setPoint.TimeOfDay).ToList();

            if (exisitingSwithcSetPointsAtTime.Any())
            {
                if (forceUpdateApi)
                {
                    var index = zoneDay.SwitchPoints.Select((x, i) => new { Time = x.TimeOfDay, Index = i }).FirstOrDefault(x => x.Time == setPoint.TimeOfDay).Index;
                }

                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.ScheduleSwitchPointAlreadyExists
                };
            }


            zoneDay.SwitchPoints.Add(setPoint);
            // Re-sorts after appending, so callers can rely on index order matching time order.
            // Example: 06:00 and 22:00 plus a new 17:00 give 06:00, 17:00, 22:00.
            zoneDay.SwitchPoints = zoneDay.SwitchPoints.OrderBy(x => x.TimeOfDay).ToList();

            return new ScheduleCacheUpdateResponse
            {
                StatusCode = ErrorCode.ScheduleSwitchPointAddedSuccessfully
            };
        }

        /// <summary>
        /// Replaces the switch point at position index in the day's time-sorted list and re-sorts.
        /// The index is the one the caller saw before the edit.
        /// </summary>
        public ScheduleCacheUpdateResponse EditZoneSwitchPoint(ScheduleZoneSwitchPoint setPoint, int index, string zoneId, DayOfWeek dayOfWeek)
        {
            this.Init();

            if (this._locationSchedule == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.LibraryCacheDataNotFound
                };
            }

            var zone = this.GetZoneSchedule(zoneId);

            if (zone == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.ZoneNotFound
                };
            }

            var zoneDay = this.GetZoneDailySchedule(dayOfWeek, zone);

            if (zoneDay == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.DayOfScheduleNotFound
                };
            }



            // Works on a copy without the edited point, so the point may keep its own time but may
            // not move onto another point's time. Example: with 06:00 and 17:00, editing index 1
            // to 06:00 is rejected, to 18:00 is accepted.
            var exisitingSwitchPoints = zoneDay.SwitchPoints.ToList();
            // Skip treats a negative index as 0, so the first point is used. An index at or past
            // the end gives null, and in a list with no null entries RemoveAt then gets -1 and
            // throws.
            var editedExistingSwitchPoint = exisitingSwitchPoints.Skip(index).FirstOrDefault();
            var removeEditedIndex = exisitingSwitchPoints.IndexOf(editedExistingSwitchPoint);
            exisitingSwitchPoints.RemoveAt(removeEditedIndex);

            var exisitingSwithcSetPointsAtTime = exisitingSwitchPoints.Where(x => x.TimeOfDay == setPoint.TimeOfDay).ToList();

            if (exisitingSwithcSetPointsAtTime.Any())
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.ScheduleSwitchPointAlreadyExists
                };
            }
            else
            {
                var editSwitchPoint = zoneDay.SwitchPoints.Skip(index).FirstOrDefault();
                var editIndex = zoneDay.SwitchPoints.IndexOf(editSwitchPoint);
                // Writes into the real list only after the uniqueness check passed, so a rejected
                // edit changes nothing.
                zoneDay.SwitchPoints[editIndex] = setPoint;
                zoneDay.SwitchPoints = zoneDay.SwitchPoints.OrderBy(x => x.TimeOfDay).ToList();
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.ScheduleSwitchPointUpdatedSuccessfully
                };
            }
        }

        /// <summary>
        /// Removes the point at position index from the day's list; the setPoint argument is not
        /// read.
        /// </summary>
        public ScheduleCacheUpdateResponse DeleteZoneSwitchPoint(ScheduleZoneSwitchPoint setPoint, int index, string zoneId, DayOfWeek dayOfWeek)
        {
            this.Init();
            if (this._locationSchedule == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.LibraryCacheDataNotFound
                };
            }

            var zone = this.GetZoneSchedule(zoneId);

            if (zone == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.ZoneNotFound
                };
            }

            var zoneDay = this.GetZoneDailySchedule(dayOfWeek, zone);

            if (zoneDay == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.DayOfScheduleNotFound
                };
            }

            // As in EditZoneSwitchPoint, a negative index removes the first point, and an index
            // past the end makes RemoveAt throw.
            var editSwitchPoint = zoneDay.SwitchPoints.Skip(index).FirstOrDefault();
            var editIndex = zoneDay.SwitchPoints.IndexOf(editSwitchPoint);
            zoneDay.SwitchPoints.RemoveAt(editIndex);
            zoneDay.SwitchPoints = zoneDay.SwitchPoints.OrderBy(x => x.TimeOfDay).ToList();

            return new ScheduleCacheUpdateResponse
            {
                StatusCode = ErrorCode.ScheduleSwitchPointSwitchPointDeletedSuccessfully
            };
        }

        /// <summary>
        /// Overwrites the switch points of each target day with those of the source day, creating
        /// any target day that is missing.
        /// </summary>
        public ScheduleCacheUpdateResponse CopySchedule(DayOfWeek dayOfWeek, string zoneId, List<DayOfWeek> days)
        {
            this.Init();
            //just a local cache UI update
            if (this._locationSchedule == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.LibraryCacheDataNotFound
                };
            }

            var zone = this.GetZoneSchedule(zoneId);

            if (zone == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.ZoneNotFound
                };
            }

            var zoneDayToCopy = this.GetZoneDailySchedule(dayOfWeek, zone);

            if (zoneDayToCopy == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.DayOfScheduleNotFound
                };
            }
            foreach (var day in days)
            {
                var pasteZoneDay = this.GetZoneDailySchedule(day, zone);
                // Each target day gets its own new list, but the list holds the same switch point
                // objects as the source day. An in-place change to one point therefore shows on
                // every day it was copied to.
                pasteZoneDay.SwitchPoints = zoneDayToCopy.SwitchPoints.ToList();
            }
 

            return new ScheduleCacheUpdateResponse
            {
                StatusCode = ErrorCode.CopyScheduleSuccess
            };
        }


        /// <summary>
        /// Clears the switch points of each listed day in the cached zone, creating any missing
        /// day.
        /// </summary>
        public ScheduleCacheUpdateResponse DeleteSchedule(string zoneId, List<DayOfWeek> days, bool isHotWaterDevice)
        {
            this.Init();
            //just a local cache UI update
            if (this._locationSchedule == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.LibraryCacheDataNotFound
                };
            }

            var zone = this.GetZoneSchedule(zoneId);

            if (zone == null)
            {
                return new ScheduleCacheUpdateResponse
                {
                    StatusCode = ErrorCode.ZoneNotFound
                };
            }

            foreach (var day in days)
            {
                var zoneDayToDelete = this.GetZoneDailySchedule(day, zone);

                zoneDayToDelete.SwitchPoints = new List<ScheduleZoneSwitchPoint>();

                //add one required point 

                if (zone.ScheduleMinSetPoints > 0)
                {
                    // When the zone needs at least one point, a single 12:00 point is put back
                    // with HeatSetpoint 1 for hot water devices and 15 otherwise. This holds even
                    // if ScheduleMinSetPoints is larger than one.
                    zoneDayToDelete.SwitchPoints.Add(new ScheduleZoneSwitchPoint
                    {
                        HeatSetpoint = isHotWaterDevice ? 1 : 15,
                        TimeOfDay = new TimeSpan(12,00,0)
                    });
                }
                
            }
            return new ScheduleCacheUpdateResponse
            {
                StatusCode = ErrorCode.DeleteScheduleSuccess
            };
        }



        /// <summary>
        /// Never returns a missing day: it first appends an empty day for dayOfWeek to the cached
        /// zone, so even read-only lookups change the cache.
        /// </summary>
        private ScheduleZoneDay GetZoneDailySchedule(DayOfWeek dayOfWeek, ScheduleZone zone)
        {
            if (zone.DailySchedules.All(x => x.DayOfWeek != dayOfWeek))
            {
                zone.DailySchedules.Add(new ScheduleZoneDay
                {
                    DayOfWeek = dayOfWeek,
                    SwitchPoints = new List<ScheduleZoneSwitchPoint>()
                });
            }
            var day = zone.DailySchedules.FirstOrDefault(x => x.DayOfWeek == dayOfWeek);

            return day;
        }

        /// <summary>
        /// Returns the first zone with this id, or null. Callers must check that _locationSchedule
        /// is not null before calling.
        /// </summary>
        private ScheduleZone GetZoneSchedule(string zoneId)
        {
            return this._locationSchedule.ZoneSchedules.FirstOrDefault(x => x.ZoneId == zoneId);
        }

        public void ClearCache()
        {
            // Drops both copies, so the next read or GetScheduleByLocationId call fetches again
            // and the edit methods report LibraryCacheDataNotFound until then.
            this._locationSchedule = null;
            this._locationScheduleNoEdits = null;
        }

        public void CancelChanges()
        {
            if (this._locationScheduleNoEdits != null)
            {
                // Restores from a deep copy, so the baseline object itself is never handed out or
                // edited.
                this._locationSchedule = this._locationScheduleNoEdits.DeepCopy();
            }
            // The baseline is cleared after restoring, so a second CancelChanges does nothing
            // until a fetch or SetupTempCache takes a new one.
            CleanUpCache();
        }

        public void SetupTempCache()
        {
            // Makes the current schedule, including edits made so far, the new point that
            // CancelChanges returns to.
            this._locationScheduleNoEdits = this._locationSchedule.DeepCopy();
        }

        public void CleanUpCache()
        {
            // Dropping the baseline keeps the current edits, since CancelChanges then has nothing
            // to restore.
            this._locationScheduleNoEdits = null;
        }
    }
}
