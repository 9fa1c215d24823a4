/*
 * Declares writing and reading a user's login agreements by userId. The Put takes a
 * LoginAgreementsRequest and reports through DataResponseBase; the Get hands success a
 * DataResponse<IRestResponse>. Each has a Task form returning IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IUserAccountLoginAgreementsApi
    {
        void PutAgreements(string accessToken, string userId, LoginAgreementsRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutAgreementsAsync(string accessToken, string userId, LoginAgreementsRequest request);
        void GetAgreements(string accessToken, string userId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetAgreementsAsync(string accessToken, string userId);
    }
}
