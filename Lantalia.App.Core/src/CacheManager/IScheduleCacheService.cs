/*
 * Declares asynchronous schedule reads by location or by zone, and synchronous edits that each
 * return a ScheduleCacheUpdateResponse. Switch-point edits name a zone and a day of week. Copy and
 * delete take a list of target days instead.
 */
using System.Threading.Tasks;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using System.Collections.Generic;
using System;

namespace Lantalia.App.Core.CacheManager
{
    /// <summary>
    /// Handles what information is held within the schedule cache, if it holds temporary schedules and what should be sent back to the server
    /// </summary>
    public interface IScheduleCacheService
    {
        Task<Honeywell.DataServices.Common.Facades.Models.ResponseData<Lantalia.DataServices.Facades.Models.RequestResponses.App.LocationWeekScheduleResponse>> GetScheduleByLocationId (string locationId);

        /// <summary>
        /// This overload adds a forceUpdate flag, which the single-argument form above does not
        /// take.
        /// </summary>
        Task<Honeywell.DataServices.Common.Facades.Models.ResponseData<LocationWeekScheduleResponse>> GetScheduleByLocationId(string locationId, bool forceUpdate);

        Task<Honeywell.DataServices.Common.Facades.Models.ResponseData<System.Collections.Generic.List<Lantalia.DataServices.Facades.Models.Models.ScheduleZone>>> GetScheduleByZoneId (string zoneId);

        Task<bool> LocationHasSchedules(string zoneId);

        /// <summary>
        /// forceUpdateApi is optional and defaults to false. Unlike add, the edit and delete calls
        /// also take an index for the switch point.
        /// </summary>
        ScheduleCacheUpdateResponse AddZoneSwitchPoint(ScheduleZoneSwitchPoint setPoint, string zoneId, DayOfWeek dayOfWeek, bool forceUpdateApi = false);

        ScheduleCacheUpdateResponse EditZoneSwitchPoint(ScheduleZoneSwitchPoint setPoint, int index, string zoneId, DayOfWeek dayOfWeek);

        ScheduleCacheUpdateResponse DeleteZoneSwitchPoint(ScheduleZoneSwitchPoint setPoint, int index, string zoneId, DayOfWeek dayOfWeek);

        ScheduleCacheUpdateResponse CopySchedule(DayOfWeek dayOfWeek, string zoneId, List<DayOfWeek> days);

        ScheduleCacheUpdateResponse DeleteSchedule(string zoneId, List<DayOfWeek> days, bool isHotWaterDevice);

        /// <summary>
        /// These four cache calls take no arguments and return nothing, so their effect shows only
        /// in state held by the implementation.
        /// </summary>
        void CancelChanges();

        void ClearCache();

        void SetupTempCache();

        void CleanUpCache();
    }
}
