/*
 * Declares two password reset calls, Post with a ForgotPasswordRequest and Put with a
 * ResetPasswordRequest; neither takes an access token, and both hand success a DataResponseBase
 * rather than the response itself.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IUserAccountPasswordResetApi
    {
        void PostPasswordReset(ForgotPasswordRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PostPasswordResetAsync(ForgotPasswordRequest request);
        void PutPasswordReset(ResetPasswordRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutPasswordResetAsync(ResetPasswordRequest request);
    }
}
