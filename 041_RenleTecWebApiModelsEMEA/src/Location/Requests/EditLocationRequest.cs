/*
 * Edits a location; each field is nullable or a reference type, so a client may send only the
 * fields it changes.
 */
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RenleTec.WebApi.Models.EMEA.Location.Enums;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public partial class EditLocationRequest 
    {
        public string Name { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public Country? Country { get; set; }
        public string Postcode { get; set; }
        public LocationType? LocationType { get; set; }
        public bool? UseDaylightSaveSwitching { get; set; }
        /// <summary>
        /// Nullable like the rest, so an unset time zone is null rather than the enum's default
        /// value.
        /// </summary>
        public TimeZone? TimeZone { get; set; }
        
    }
}
