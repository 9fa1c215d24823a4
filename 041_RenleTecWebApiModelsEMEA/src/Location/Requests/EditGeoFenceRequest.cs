/*
 * Edits a geofence by id; radius and action are nullable, so either may be omitted.
 */
using RenleTec.WebApi.Models.EMEA.Location.Enums;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public class EditGeoFenceRequest
    {
        public string Id { get; set; }
        public decimal? Radius { get; set; }

        public GeoFenceActions? Action { get; set; }
    }
}
