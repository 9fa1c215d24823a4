/*
 * Carries what adding a location for a user takes: address, country and time-zone ids, a
 * daylight-saving flag, a location type as a string, and notification emails.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class AddLocationRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// Hides the inherited UserId, so base-typed code reads a separate value.
        /// </summary>
        public string UserId { get; set; }
        public string City { get; set; }
        public string CountryId { get; set; }
        public bool DaylightSavingTimeEnabled { get; set; }
        public string LocationType { get; set; }
        public string Name { get; set; }
        public string StreetAddress { get; set; }
        public string TimeZoneId { get; set; }
        public string Postcode { get; set; }
        public IEnumerable<string> NotificationEmails { get; set; }
    }
}
