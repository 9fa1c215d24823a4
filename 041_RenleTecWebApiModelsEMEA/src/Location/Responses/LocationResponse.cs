/*
 * Carries one location's address, type and daylight-saving switch, with its time zone and owner as
 * nested response objects, for the customer view.
 */
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.Location.Enums;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;

namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
    using LocationType = RenleTec.WebApi.Models.EMEA.Location.Enums.LocationType;

    /// <summary>
    /// A location as the customer sees it, with its owner and time zone.
    /// </summary>
    public class LocationResponse
    {
        public string LocationId { get; set; }
        public string Name { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public Country Country { get; set; }
        public string Postcode { get; set; }
        /// <summary>
        /// LocationType here is the Location enum, as pinned by the alias above, even if another
        /// imported namespace declares a type of that name.
        /// </summary>
        public LocationType LocationType { get; set; }
        public bool UseDaylightSaveSwitching { get; set; }
        public TimeZoneResponse TimeZone { get; set; }
        public UserAccountResponse LocationOwner { get; set; }
    }
}
