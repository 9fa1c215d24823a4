/*
 * Declares the access control list operations for a user. Each operation comes in two forms: a
 * callback method that reports through success and ex actions, and an Async form that returns the
 * raw IRestResponse in a Task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Requests;
using RenleTec.WebApi.Models.Responses;

namespace Lantalia.ApiWrapper.Na
{
	public interface IAccessControlListApi
	{
		void GetAccessControlList(string accessToken, int userId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> GetAccessControlListAsync(string accessToken, int userId);

		/// <summary>
		/// Takes the whole set of items to write for userId. In the callback form, the success
		/// action receives a DataResponseBase rather than a DataResponse&lt;IRestResponse&gt;.
		/// </summary>
		void PutAccessControlList(string accessToken, int userId, IEnumerable<AccessControlListItemRequest> accessControllistItems, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> PutAccessControlListAsync(string accessToken, int userId, IEnumerable<AccessControlListItemRequest> accessControllistItems);
		/// <summary>
		/// Identifies the entry to delete by userId, deviceId and applicationId together.
		/// </summary>
		void DeleteAccessControlList(string accessToken, int userId, int deviceId, int applicationId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> DeleteAccessControlListAsync(string accessToken, int userId, int deviceId, int applicationId);
	}
}
