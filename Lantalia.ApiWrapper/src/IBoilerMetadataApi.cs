/*
 * Declares boiler metadata reads and writes keyed by a MAC id, plus brand, family and model
 * lookups, each in a callback form and a task form returning the raw REST response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IBoilerMetadataApi
    {
        void GetBoilerMetadata(string accessToken, string macId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetBoilerMetadataAsync(string accessToken, string macId);

        /// <summary>
        /// Unlike the getters in this interface, the update's success callback receives only a
        /// DataResponseBase, so callers get no response body through it.
        /// </summary>
        void PutBoilerMetadata(string accessToken, string macId, UpdateBoilerMetadataRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutBoilerMetadataAsync(string accessToken, string macId, UpdateBoilerMetadataRequest request);

        void GetBrands(string accessToken, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetBrandsAsync(string accessToken);

        /// <summary>
        /// Each lookup takes one more key than the one before it: brands take none, families take a
        /// brand, and models take a brand and a family.
        /// </summary>
        void GetFamilies(string accessToken, string brand, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetFamiliesAsync(string accessToken, string brand);

        void GetModels(string accessToken, string brand, string family, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetModelsAsync(string accessToken, string brand, string family);
    }
}
