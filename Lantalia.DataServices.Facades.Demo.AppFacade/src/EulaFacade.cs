/*
 * Answers the three EULA requests without reading their EulaRequest argument. Each method waits
 * 250 ms and then returns a Success response built only from fixed values. The methods keep no
 * state, so they can be called in any order and repeat the same answer.
 */
using System;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;

namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    public class EulaFacade : IEulaFacade
    {
        /// <summary>
        /// Gets EuLa info
        /// </summary>
        /// <param name="eulaRequest"></param>
        /// <returns></returns>
        public async Task<ResponseData<Eula>> GetEula(EulaRequest eulaRequest)
        {
            await Task.Delay(250);
            
            // The content always reports RequiredEulaVersion 0, whatever the request asks about.
            return new ResponseData<Eula>
            {
                Status = ResponseStatus.Success,
                Content = new Eula
                {
                    RequiredEulaVersion = 0
                }
            };
        }

        /// <summary>
        /// Accepts EuLa info
        /// </summary>
        /// <param name="eulaRequest"></param>
        /// <returns></returns>
        public async Task<ResponseData<RefreshAuthorisationResponse>> AcceptEula(EulaRequest eulaRequest)
        {
            await Task.Delay(250);
            
            // Both tokens come from the same expression, so the access token and refresh token
            // strings are always equal.
            return new ResponseData<RefreshAuthorisationResponse>
            {
                Status = ResponseStatus.Success,
                Content = new RefreshAuthorisationResponse
                {
                    AccessToken = new Guid().ToString(),
                    RefreshToken = new Guid().ToString()
                }
            };
        }

        /// <summary>
        /// Deletes a EULA version
        /// </summary>
        /// <param name="eulaRequest"></param>
        /// <returns></returns>
        public async Task<ResponseData<ResponseBase>> DeleteEula(EulaRequest eulaRequest)
        {
            await Task.Delay(250);
            
            // No Content is set, so callers get only the Success status and nothing is removed
            // anywhere.
            return new ResponseData<ResponseBase>
            {
                Status = ResponseStatus.Success
            };
        }
    }
}
