/*
 * Reads a whole location's weekly schedule and saves a week schedule for one zone or for the Dhw.
 * Each save covers one zone or the Dhw at a time and returns only a ResponseBase.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface ISchedulingFacade
    {
        Task<ResponseData<LocationWeekScheduleResponse>> GetLocationWeekSchedule(LocationWeekScheduleRequest locationWeekScheduleRequest);

        Task<ResponseBase> SaveZoneWeekSchedule(ZoneScheduleUpdateRequest zoneScheduleUpdate);

        Task<ResponseBase> SaveDhwWeekSchedule(DhwScheduleUpdateRequest dhwScheduleUpdate);
    }
}
