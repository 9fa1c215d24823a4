/*
 * Response shape for one geofence: its Id, a decimal Radius and a GeoFenceActions Action.
 */
using RenleTec.WebApi.Models.EMEA.Location.Enums;

namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
    public class GeoFenceResponse
    {
        public string Id { get; set; }
        public decimal Radius { get; set; }
        public GeoFenceActions Action { get; set; }
    }
}
