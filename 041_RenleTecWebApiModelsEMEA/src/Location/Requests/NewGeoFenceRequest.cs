/*
 * Creates a geofence from a nullable radius and action; it carries no id, unlike the edit request.
 */
using RenleTec.WebApi.Models.EMEA.Location.Enums;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public class NewGeoFenceRequest
    {
        
        public decimal? Radius { get; set; }

        public GeoFenceActions? Action { get; set; }
    }
}
