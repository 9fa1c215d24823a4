/*
 * Declares reading, setting and removing a user's contractor connection by userId, each in a
 * callback form and a Task form returning IRestResponse. The Get hands success a
 * DataResponse<IRestResponse>; Put and Delete hand it a DataResponseBase.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IUserContractorConnectionApi
    {
        void GetContractorConnection(string accessToken, string userId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetContractorConnectionAsync(string accessToken, string userId);
        void PutContractorConnection(string accessToken, string userId, ContractorConnectionRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutContractorConnectionAsync(string accessToken, string userId, ContractorConnectionRequest request);
        /// <summary>
        /// Delete alone needs a contractorId, while Put carries its data in a
        /// ContractorConnectionRequest.
        /// </summary>
        void DeleteContractorConnection(string accessToken, string userId, string contractorId, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> DeleteContractorConnectionAsync(string accessToken, string userId, string contractorId);
    }
}
