/*
 * Builds failure responses that also report the current status of the status service. Both
 * overloads first ask MelralixStatusFacade for the status, using the app identifier and endpoint
 * from SharedConfig. They then let FacadeBase fill in the error code and exception, and finally
 * attach the returned Status to the response.
 */
using Honeywell.DataServices.Common.Facades;
using Honeywell.DataServices.Common.Facades.Models;
using Melralix.Status.Facade.Interfaces;
using Melralix.Status.Facade.Interfaces.Models;
using System;
using System.Threading.Tasks;
using ExternalConfigurations;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public class AppFacadeBase : FacadeBase
    {
        protected IMelralixStatusFacade MelralixStatusFacade { get;}
        public AppFacadeBase(IMelralixStatusFacade melralixStatusFacade)
        {
            MelralixStatusFacade = melralixStatusFacade;
        }

        /// <summary>
        /// The status request is awaited before the error is recorded. If that call throws, the
        /// exception reaches the caller and no error response is returned.
        /// </summary>
        protected async Task<ResponseData<T>> ReturnErrorResponseDataAsync<T>(ResponseData<T> responseData, ErrorCode errorCode, Exception ex = null)
        {
            var response = await MelralixStatusFacade.GetMelralixStatus(new GetMelralixStatusRequest()
            {
                AppIdentifier = SharedConfig.Instance.StatusAppIdentifier,
                BaseUrl = SharedConfig.Instance.StatusAPIEndPoint
            });
            responseData = base.ReturnErrorResponseData(responseData, errorCode, ex);
            responseData.MelralixStatus = response.Status;
            return responseData;
        }
        /// <summary>
        /// Same steps as the generic overload, for responses that carry no typed content.
        /// </summary>
        protected async Task<ResponseBase> ReturnErrorResponseDataAsync(ResponseBase responseData, ErrorCode errorCode, Exception ex = null)
        {
            var response = await MelralixStatusFacade.GetMelralixStatus(new GetMelralixStatusRequest()
            {
                AppIdentifier = SharedConfig.Instance.StatusAppIdentifier,
                BaseUrl = SharedConfig.Instance.StatusAPIEndPoint
            });
            responseData = base.ReturnErrorResponseData(responseData, errorCode, ex);
            responseData.MelralixStatus = response.Status;
            return responseData;
        }
    }
}
