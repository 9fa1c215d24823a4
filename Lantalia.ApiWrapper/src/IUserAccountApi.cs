/*
 * Declares user account reads, creation, update and deletion, each as a void callback method
 * paired with a Task method returning IRestResponse. Reads and creation hand success a
 * DataResponse<IRestResponse>; update and delete hand it a DataResponseBase.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IUserAccountApi
    {
        void GetUserAccountByUserId(string accessToken, string userId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetUserAccountByUserIdAsync(string accessToken, string userId);
        /// <summary>
        /// Takes only the token, with no userId, unlike the lookup above.
        /// </summary>
        void GetUserAccount(string accessToken, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetUserAccountAsync(string accessToken);
        /// <summary>
        /// This lookup and PostUserAccount are the only calls here without an accessToken
        /// parameter; GetUserAccountByActivationKey, by contrast, requires one alongside the key.
        /// </summary>
        void GetUserAccountByPasswordResetKey(string passwordResetKey, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetUserAccountByPasswordResetKeyAsync(string passwordResetKey);
        void GetUserAccountByActivationKey(string accessToken, string activationKey, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetUserAccountByActivationKeyAsync(string accessToken, string activationKey);
        /// <summary>
        /// Creation takes only a NewAccountRequest, with no token or user id.
        /// </summary>
        void PostUserAccount(NewAccountRequest newAccount, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PostUserAccountAsync(NewAccountRequest newAccount);
        void PutUserAccount(string accessToken, string userId, EditAccountRequest updatedUserAccount, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutUserAccountAsync(string accessToken, string userId, EditAccountRequest updatedUserAccount);
        void DeleteUserAccount(string accessToken, string userId, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> DeleteUserAccountAsync(string accessToken, string userId);
    }
}
