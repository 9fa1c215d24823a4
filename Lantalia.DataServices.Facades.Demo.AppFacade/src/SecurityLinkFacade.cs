/*
 * Links a location to a security system's vendor data through the IDemoService given to the
 * constructor. One method reads all smart-location vendor data, and the other hands an update
 * request to the service. Both wait 250 ms before touching the service and report Success.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;

namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    public class SecurityLinkFacade : ISecurityLinkFacade
    {
        private readonly IDemoService _demoService;

        public SecurityLinkFacade(IDemoService demoService)
        {
            _demoService = demoService;
        }

        #region Link lantalia to security system native app

        public async Task<ResponseData<SmartConnectionVendorData>> GetSmartConnectionUserData(SmartConnectionVendorDataRequest request)
        {
            await Task.Delay(250);
            // The request is not read, so every caller receives all vendor data the service holds.
            return new ResponseData<SmartConnectionVendorData>
            {
                Status = ResponseStatus.Success,
                Content = _demoService.GetAllSmartLocationVendorData()
            };
        }

        public async Task<ResponseBase> UpdateSmartConnectionUserData(UpdateSmartConnectionVendorDataRequest request)
        {
            // Status is set only after the service returns, so an exception from the update
            // propagates instead of producing a Success response.
            var responseData = new ResponseBase();
            await Task.Delay(250);
            _demoService.UpdateSmartLocationVendorData(request);
            responseData.Status = ResponseStatus.Success;
            return responseData;
        }
        
        #endregion
    }
}
