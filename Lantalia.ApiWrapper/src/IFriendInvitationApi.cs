/*
 * Declares resending a friend invitation for a user and a friend, through callbacks or as a task.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper
{
    public interface IFriendInvitationApi
    {
        void PutResend(string accessToken, string userId, string friendId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutResendAsync(string accessToken, string userId, string friendId);
    }
}
