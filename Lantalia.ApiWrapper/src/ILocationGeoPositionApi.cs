/*
 * Declares one call that updates a location's geo position from an EditLocationGeoRequest, with a
 * DataResponseBase success callback or an awaitable IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.Location.Requests;

namespace Lantalia.ApiWrapper
{
    public interface ILocationGeoPositionApi
    {
        void PutGeo(string accessToken, string locationId, EditLocationGeoRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutGeoAsync(string accessToken, string locationId, EditLocationGeoRequest request);
    }
}
