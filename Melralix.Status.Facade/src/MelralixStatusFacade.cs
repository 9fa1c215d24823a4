/*
 * Fetches an application's status through an injected API client and converts the API model into
 * the facade's own types. GetMelralixStatus points the client at the request's base URL, awaits
 * GetStatus with the app identifier, and passes the result to the overloaded MapApiToFacade
 * methods, one per field: status enum, localized messages, maintenance window and public URL. Each
 * mapper turns missing or unusable input into null or a default rather than an error.
 */
using Melralix.Status.Api.Models;
using Melralix.Status.Api.Wrapper;
using Melralix.Status.Facade.Interfaces;
using Melralix.Status.Facade.Interfaces.Models;
using Melralix.Status.Facade.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace Melralix.Status.Facade
{
    public class MelralixStatusFacade : IMelralixStatusFacade
    {
        private readonly IMelralixStatusApiClient _melralixStatusApiClient;

        public MelralixStatusFacade(IMelralixStatusApiClient melralixStatusApiClient)
        {
            _melralixStatusApiClient = melralixStatusApiClient;
        }

        public async Task<GetMelralixStatusResponse> GetMelralixStatus(GetMelralixStatusRequest request, CancellationToken cancellationToken = default)
        {
            var response = new GetMelralixStatusResponse();

            // Any exception from the call or the mapping is swallowed, so a failed lookup returns
            // a response whose Status was never assigned instead of throwing.
            try
            {
                // BaseUrl is stored on the injected client itself, so it must be set before
                // GetStatus, and the client keeps the URL from the last request.
                _melralixStatusApiClient.BaseUrl = request.BaseUrl;
                var status = MapApiToFacade(await _melralixStatusApiClient.GetStatus(request.AppIdentifier, cancellationToken));
                response.Status = status;
            }
            catch 
            {
            }

            return response;
        }

        private static MelralixStatus MapApiToFacade(StatusApiInformationModel statusApiModel)
        {
            // A null API model leaves the response's Status null.
            if (statusApiModel == null) 
            {
                return null;
            }

            return new MelralixStatus
            {
                Status = MapApiToFacade(statusApiModel.Status),
                Message = MapApiToFacade(statusApiModel.Messages),
                ScheduledMaintenance = MapApiToFacade(statusApiModel.ScheduledMaintenance),
                PublicUrl = MapApiToFacade(statusApiModel.PublicUrl)
            };
        }

        private static Models.Status MapApiToFacade(ApiStatus apiStatus)
        {
            // Any status value outside the five listed cases maps to Success.
            return apiStatus switch
            {
                ApiStatus.Success => Models.Status.Success,
                ApiStatus.Information => Models.Status.Information,
                ApiStatus.Warning => Models.Status.Warning,
                ApiStatus.Error => Models.Status.Error,
                ApiStatus.Misconfigured => Models.Status.Misconfigured,
                _ => Models.Status.Success
            };
        }

        private static Dictionary<string, StatusMessage> MapApiToFacade(List<StatusApiInformationModel.StatusApiMessageModel> messages)
        {
            // Null entries are dropped, and for each Locale only the first message in list order
            // is kept: locales en, en, de give two keys. A null list yields null, not an empty
            // dictionary.
            return messages
                ?.Where(message => message != null)
                .GroupBy(message => message.Locale)
                .Select(g => g.First())
                .ToDictionary(
                    message => message.Locale,
                    message => new StatusMessage
                    {
                        Title = message.Title,
                        Message = message.Message
                    }
                );
        }

        private static Models.ScheduledMaintenance MapApiToFacade(StatusApiInformationModel.StatusApiScheduledMaintenanceModel scheduledMaintenance)
        {
            if (scheduledMaintenance != null)
            {
                return new Models.ScheduledMaintenance
                {
                    ScheduledFor = scheduledMaintenance.ScheduledFor,
                    ScheduledUntil = scheduledMaintenance.ScheduledUntil
                };
            }

            return null;
        }

        private static Uri MapApiToFacade(string publicUrl)
        {
            // Null, relative or malformed strings yield null, so the Uri constructor below only
            // sees absolute well-formed input.
            if (!Uri.IsWellFormedUriString(publicUrl, UriKind.Absolute))
            {
                return null;
            }

            return new Uri(publicUrl);
        }
    }
}
