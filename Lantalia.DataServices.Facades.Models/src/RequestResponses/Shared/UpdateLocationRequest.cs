namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    using System.Collections.Generic;
    using DataServices.Facades.Models.Models;

    /// <summary>
    /// Adds notification emails on top of UpdateLocationOnlyRequest, so the same location fields
    /// can be sent with or without them.
    /// </summary>
    public class UpdateLocationRequest : UpdateLocationOnlyRequest
    {
        /// <summary>
        /// Notification emails.
        /// </summary>
        public IEnumerable<string> NotificationEmails { get; set; }
    }

    /// <summary>
    /// CountryId and TimeZone are plain strings, not the Country enum, and
    /// DaylightSavingTimeEnabled defaults to false when omitted.
    /// </summary>
    public class UpdateLocationOnlyRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// Location id.
        /// </summary>
        public string LocationId { get; set; }

        /// <summary>
        /// Location user id.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Location city.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Location country id.
        /// </summary>
        public string CountryId { get; set; }

        /// <summary>
        /// Location daylightsaving time enabled flag.
        /// </summary>
        public bool DaylightSavingTimeEnabled { get; set; }

        /// <summary>
        /// Location type.
        /// </summary>
        public string LocationType { get; set; }

        /// <summary>
        /// Location name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Location street address.
        /// </summary>
        public string StreetAddress { get; set; }

        /// <summary>
        /// Location time zone.
        /// </summary>
        public string TimeZone { get; set; }

        /// <summary>
        /// Location postcode.
        /// </summary>
        public string Postcode { get; set; }
    }
}
