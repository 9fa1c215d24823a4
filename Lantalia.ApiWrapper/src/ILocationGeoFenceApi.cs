/*
 * Declares the geofence operations for one location, each in two forms: a void method that reports
 * through a success or an exception callback, and a Task method that returns the raw
 * IRestResponse.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.Location.Requests;

namespace Lantalia.ApiWrapper
{
    public interface ILocationGeoFenceApi
    {
        /// <summary>
        /// Only the Get callback receives the response itself in a DataResponse; the write
        /// operations' success callbacks take DataResponseBase.
        /// </summary>
        void GetGeoPerimeters(string sessionId, string locationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetGeoPerimetersAsync(string sessionId, string locationId);

        void PutGeoPerimeters(string sessionId, string locationId, EditGeoFenceRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutGeoPerimetersAsync(string sessionId, string locationId, EditGeoFenceRequest request);

        void PostGeoPerimeters(string sessionId, string locationId, NewGeoFenceRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PostGeoPerimetersAsync(string sessionId, string locationId, NewGeoFenceRequest request);

        /// <summary>
        /// Delete picks a single geofence by geofenceId.
        /// </summary>
        void DeleteGeoPerimeters(string sessionId, string locationId, string geofenceId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> DeleteGeoPerimetersAsync(string sessionId, string locationId, string geofenceId);
    }
}
