/*
 * Declares zone-statuses lookups keyed either by systemId or by locationId; both ids are strings,
 * so the method name, not the argument type, selects the keying. Each comes as a callback method
 * and a Task returning IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public interface ITemperatureZoneStatusesApi
    {
        void GetStatusBySystemId(string accessToken, string systemId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetStatusBySystemIdAsync(string accessToken, string systemId);
        void GetStatusByLocationId(string accessToken, string locationId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetStatusByLocationIdAsync(string accessToken, string locationId);
    }
}
