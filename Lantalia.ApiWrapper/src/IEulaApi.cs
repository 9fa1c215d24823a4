/*
 * Declares reading, accepting and removing a user's EULA record, each as a callback pair and as a
 * task that returns the raw REST response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;


namespace Lantalia.ApiWrapper
{
    public interface IEulaApi
    {
        void GetEula(string accessToken, string userId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetEulaAsync(string accessToken, string userId);
        /// <summary>
        /// Accepting and deleting report success only as a DataResponseBase, while GetEula hands
        /// the full response to its callback.
        /// </summary>
        void PostEula(string accessToken,string userId, AcceptEulaRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PostEulaAsync(string accessToken,string userId, AcceptEulaRequest request);
        void DeleteEula(string accessToken,string userId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> DeleteEulaAsync(string accessToken,string userId);
    }
}
