/*
 * Declares adding, listing, updating and removing a user's friends, each as a callback pair and as
 * a task returning the raw REST response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IFriendApi
    {
        /// <summary>
        /// Adding a friend returns the full response through its success callback, unlike update
        /// and delete, which report only a DataResponseBase.
        /// </summary>
        void PostFriend(string accessToken, string userId, NewFriendRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PostFriendAsync(string accessToken, string userId, NewFriendRequest request);
        void GetFriend(string accessToken, string userId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetFriendAsync(string accessToken, string userId);
        /// <summary>
        /// Update and delete target one friend, so they need both the user id and the friend id.
        /// </summary>
        void PutFriend(string accessToken, string userId, string friendId, UpdateFriendRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutFriendAsync(string accessToken,string userId, string friendId, UpdateFriendRequest request);
        void DeleteFriend(string accessToken,string userId, string friendId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> DeleteFriendAsync(string accessToken,string userId, string friendId);

    }
}
