/*
 * Forwards temperature set requests unchanged to the service's set-point call. The heat, cool and
 * heat-and-cool variants all delegate to SetZoneTemp, and SetHotWater repeats the same steps, so
 * all five methods end in the same service call, report Success and wait 250 ms.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;


namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    public class ZoneFacade : IZoneFacade
    {
        private readonly IDemoService _demoService;

        public ZoneFacade(IDemoService demoService)
        {
            _demoService = demoService;
        }

        public async Task<ResponseBase> SetZoneTemp(SetTempRequest setTempRequest)
        {
            _demoService.SetPointTempOnDevice(setTempRequest);
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Success
            };

            await Task.Delay(250);

            return responseData;
        }

        /// <summary>
        /// Returns SetZoneTemp's task directly without awaiting it, so its delay and result pass
        /// straight through.
        /// </summary>
        public Task<ResponseBase> SetHeatAndCoolZoneTemp(SetTempRequest setTempRequest)
        {
            return SetZoneTemp(setTempRequest);
        }

        public Task<ResponseBase> SetHeatZoneTemp(SetTempRequest setTempRequest)
        {
            return SetZoneTemp(setTempRequest);
        }

        public Task<ResponseBase> SetCoolZoneTemp(SetTempRequest setTempRequest)
        {
            return SetZoneTemp(setTempRequest);
        }

        /// <summary>
        /// Same steps as SetZoneTemp; the request goes to the service unchanged.
        /// </summary>
        public async Task<ResponseBase> SetHotWater(SetTempRequest setTempRequest)
        {
            _demoService.SetPointTempOnDevice(setTempRequest);
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Success
            };

            await Task.Delay(250);

            return responseData;
        }
    }
}
