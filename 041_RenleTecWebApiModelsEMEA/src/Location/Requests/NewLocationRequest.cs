/*
 * Creates a location with the same address and time fields as EditLocationRequest, plus the
 * coordinates that EditLocationGeoRequest sends separately for edits.
 */
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RenleTec.WebApi.Models.EMEA.Location.Enums;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    using LocationType = RenleTec.WebApi.Models.EMEA.Location.Enums.LocationType;

    public class NewLocationRequest
    {
        public string Name { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public Country? Country { get; set; }
        public string Postcode { get; set; }
        public LocationType? LocationType { get; set; }
        public bool? UseDaylightSaveSwitching { get; set; }
        public TimeZone? TimeZone { get; set; }
        /// <summary>
        /// Nullable, like Latitude below, so a location may be created without coordinates.
        /// </summary>
        public decimal? Longitude { get; set; }
        /// <summary>
        /// Latitude in degrees; Valid values are 0° (Equator) through to +90° (North) and -90° (South)
        /// </summary>
        public decimal? Latitude { get; set; }
    }
}
