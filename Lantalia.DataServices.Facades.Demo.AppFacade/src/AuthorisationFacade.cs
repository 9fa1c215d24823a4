/*
 * Imitates token-based sign-in, token refresh and sign-out. Each of the three methods returns an
 * Ok response after a 250 ms delay and never inspects the credentials or tokens it receives. The
 * class has no fields or dependencies, so calls can happen in any order.
 */
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using System.Threading.Tasks;
using System;

namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    public class AuthorisationFacade : IAuthorisationFacade
    {
        /// <summary>
        /// Unlike the other methods, the delay comes before the response is built; callers see the
        /// same result either way. The refresh token is ignored.
        /// </summary>
        public async Task<ResponseBase> InvalidateAuthorisation(string refreshToken)
        {
            await Task.Delay(250); // Simulate network latency
            return new ResponseBase
            {
                Status = ResponseStatus.Ok,
            };
        }

        /// <summary>
        /// Any username and password succeed, including empty ones. The returned tokens and user id
        /// are fixed values, and the content marks the latest EULA as accepted.
        /// </summary>
        public async Task<ResponseData<AuthorisationResponse>> GetRefreshAndAccessTokensFromCredentials(string username, string password)
        {
            var responseData = new ResponseData<AuthorisationResponse>
            {
                Status = ResponseStatus.Ok,
                Content = new()
                {
                    AccessToken = new Guid().ToString(),
                    RefreshToken = new Guid().ToString(),
                    UserId = "123456",
                    LatestEulaAccepted = true
                }
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        /// <summary>
        /// Any refresh token, valid or not, yields a new token pair built the same way as at
        /// sign-in.
        /// </summary>
        public async Task<ResponseData<RefreshAuthorisationResponse>> RefreshAccessToken(string refreshToken)
        {
            var responseData = new ResponseData<RefreshAuthorisationResponse>()
            {
                Status = ResponseStatus.Ok,
                Content = new()
                {
                    AccessToken = new Guid().ToString(),
                    RefreshToken = new Guid().ToString(),
                }
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }
    }
}
