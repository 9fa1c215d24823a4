/*
 * Declares reading, creating, editing and deleting a contractor, each as a callback pair and as a
 * task that returns the raw REST response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.Contractor.Requests;


namespace Lantalia.ApiWrapper
{
    public interface IContractorApi
    {
        void GetContractor(string accessToken, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetContractorAsync(string accessToken);
        /// <summary>
        /// Create, edit and delete report success with a DataResponseBase, while GetContractor
        /// hands its callback the full REST response.
        /// </summary>
        void PostContractor(string accessToken, CreateContractorRequest contractorRequest, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PostContractorAsync(string accessToken, CreateContractorRequest contractorRequest);
        void PutContractor(string accessToken, EditContractorRequest contractorRequest, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutContractorAsync(string accessToken, EditContractorRequest contractorRequest);
        /// <summary>
        /// Delete needs only the contractor id; create and edit instead carry their own request
        /// models.
        /// </summary>
        void DeleteContractor(string accessToken, string contractorId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> DeleteContractorAsync(string accessToken, string contractorId);
    }
}
