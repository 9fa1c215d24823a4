/*
 * Answers a service-status query with a fixed result saying the service is unavailable, after
 * waiting five seconds on every call.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public class ServiceStatusFacade : IServiceStatusFacade
    {
        private readonly ILanguageApi _language;

        public ServiceStatusFacade(ILanguageApi language)
        {
            _language = language;
        }

        public async Task<ResponseData<GetServiceStatusResponse>> GetServiceStatus()
        {
            await Task.Delay(5000);
            // Status Success only reports that the check answered; availability is carried by
            // IsServiceAvailable, which is always false here.
            return await Task.Run(() => new ResponseData<GetServiceStatusResponse>
            {
                Content = new GetServiceStatusResponse
                {
                    IsServiceAvailable = false
                },
                Status = ResponseStatus.Success
            });
        }
    }
}
