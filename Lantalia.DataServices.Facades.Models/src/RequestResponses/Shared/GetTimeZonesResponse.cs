/*
 * Returns a list of TimeZoneItemModel time zones, carrying the AuthorisationTokenBase fields as
 * well.
 */
namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    using System.Collections.Generic;
    using DataServices.Facades.Models.Models;

    public class GetTimeZonesResponse : AuthorisationTokenBase
    {
        /// <summary>
        /// The time zones.
        /// </summary>
        public List<TimeZoneItemModel> TimeZones { get; set; }
    }
}
