/*
 * Reads and writes week schedules through the IDemoService given to the constructor, keyed by a
 * zone, hot-water or location id. Zone and hot-water schedules go through the same service calls,
 * GetZoneSchedule and UpdateZoneSchedule, so the service treats a hot-water id exactly like a zone
 * id. The Save methods flatten grouped schedules into one list of ScheduleZoneDay before storing
 * it under the request's single id. Each write happens before the 250 ms wait, and every method
 * reports Success.
 */
using System.Linq;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    public class SchedulingFacade : ISchedulingFacade
    {
        private readonly IDemoService _demoService;

        public SchedulingFacade(IDemoService demoService)
        {
            _demoService = demoService;
        }
        
        public async Task<ResponseData<ZoneWeekScheduleResponse>> GetZoneWeekSchedule(ZoneWeekScheduleRequest zoneWeekScheduleRequest)
        {
            // Content is whatever the service returns for the zone id; this method does not alter
            // it.
            var responseData = new ResponseData<ZoneWeekScheduleResponse>
            {
                Content = _demoService.GetZoneSchedule(zoneWeekScheduleRequest.ZoneId),
                Status = ResponseStatus.Success
            };
            
            await Task.Delay(250);
            
            return responseData;
        }
        
        public async Task<ResponseBase> UpdateHotWaterWeekSchedule(UpdateZoneWeekScheduleRequest updateRequest)
        {
            // Hot-water schedules are stored through the zone update call, keyed by the request's
            // ZoneId.
            _demoService.UpdateZoneSchedule(updateRequest.ZoneId, updateRequest.DailySchedules);
            await Task.Delay(250);
            return new ResponseBase
            {
                Status = ResponseStatus.Success
            };
        }

        /// <summary>
        /// Same body as GetZoneWeekSchedule, so a zone and a hot-water id get identical treatment.
        /// </summary>
        public async Task<ResponseData<ZoneWeekScheduleResponse>> GetHotWaterWeekSchedule(ZoneWeekScheduleRequest zoneWeekScheduleRequest)
        {
            var responseData = new ResponseData<ZoneWeekScheduleResponse>
            {
                Content = _demoService.GetZoneSchedule(zoneWeekScheduleRequest.ZoneId),
                Status = ResponseStatus.Success
            };
            
            await Task.Delay(250);
            
            return responseData;
        }
        
        public async Task<ResponseBase> UpdateZoneWeekSchedule(UpdateZoneWeekScheduleRequest updateRequest)
        {
            _demoService.UpdateZoneSchedule(updateRequest.ZoneId, updateRequest.DailySchedules);
            await Task.Delay(250);
            return new ResponseBase
            {
                Status = ResponseStatus.Success
            };
        }
        
        public async Task<ResponseData<LocationWeekScheduleResponse>> GetLocationWeekSchedule(LocationWeekScheduleRequest locationWeekScheduleRequest)
        {
            var responseData = new ResponseData<LocationWeekScheduleResponse>
            {
                Content = _demoService.GetLocationSchedule(locationWeekScheduleRequest.LocationId),
                Status = ResponseStatus.Success
            };
            
            await Task.Delay(250);
            
            return responseData;
        }

        public async Task<ResponseBase> SaveZoneWeekSchedule(ZoneScheduleUpdateRequest zoneScheduleUpdate)
        {
            // Days from every group are concatenated in order. For example, two ZoneSchedules
            // entries with 7 DailySchedules each give a list of 14 days, all saved under the one
            // ZoneId, and days sharing a DayOfWeek are not merged. An empty ZoneSchedules gives an
            // empty list that is still saved. A null ZoneSchedules makes SelectMany throw
            // ArgumentNullException.
            var zoneDailySchedule = zoneScheduleUpdate.ZoneSchedules
                .SelectMany(y => y.DailySchedules).Select(x => new ScheduleZoneDay
                    {
                        DayOfWeek = x.DayOfWeek,
                        SwitchPoints = x.SwitchPoints
                    })
                .ToList();
            
            _demoService.UpdateZoneSchedule(zoneScheduleUpdate.ZoneId, zoneDailySchedule);
            
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Success
            };

            await Task.Delay(250);

            return responseData;
        }
        
        public async Task<ResponseBase> SaveDhwWeekSchedule(DhwScheduleUpdateRequest dhwScheduleUpdate)
        {
            // Same flattening as SaveZoneWeekSchedule, here over DhwSchedules and stored under
            // DhwId through the zone update call.
            var zoneDailySchedule = dhwScheduleUpdate.DhwSchedules
                .SelectMany(y => y.DailySchedules).Select(x => new ScheduleZoneDay
                    {
                        DayOfWeek = x.DayOfWeek,
                        SwitchPoints = x.SwitchPoints
                    })
                .ToList();
            
            _demoService.UpdateZoneSchedule(dhwScheduleUpdate.DhwId, zoneDailySchedule);
            
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Success
            };

            await Task.Delay(250);

            return responseData;
        }
    }
}
