/*
 * Declares two activation calls: PutActivation takes only an activation key and no access token,
 * while PostActivation needs a token and a ResendActivationRequest. Both report success through
 * DataResponseBase.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IUserAccountActivationApi
    {
        void PutActivation(string activationKey, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutActivationAsync(string activationKey);
        void PostActivation(string accessToken, ResendActivationRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PostActivationAsync(string accessToken, ResendActivationRequest request);
    }
}
