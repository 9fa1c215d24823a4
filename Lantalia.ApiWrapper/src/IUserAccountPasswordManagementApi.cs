/*
 * Declares a password change for a user by userId from a ChangePasswordRequest, reporting through
 * DataResponseBase or an awaitable IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IUserAccountPasswordManagementApi
    {
        void PutPassword(string accessToken, string userId, ChangePasswordRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutPasswordAsync(string accessToken, string userId, ChangePasswordRequest request);
    }
}
