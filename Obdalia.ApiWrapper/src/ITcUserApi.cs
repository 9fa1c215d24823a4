/*
 * Declares account recovery and password calls that return a raw IRestResponse. Only
 * ChangePasswordAsync takes an access token; the others identify the user by name, email or
 * username.
 */
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Obdalia.ApiWrapper
{
    public interface ITcUserApi
    {
        Task<IRestResponse> ForgotUsernameAsync(string email);

        Task<IRestResponse> ForgotPasswordAsync(string name, string email);

        Task<IRestResponse> ChangePasswordAsync(string accessToken, string oldPassword, string newPassword);

        Task<IRestResponse> RequestVerificationCodeAsync(string username);

        Task<IRestResponse> ResetPasswordAsync(string username, string verificationCode, string password);
    }
}
