namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    using DataServices.Facades.Models.Models;

    /// <summary>
    /// Renames one zone, identified by ZoneId, to ZoneName; both travel as strings.
    /// </summary>
    public class UpdateZoneNameRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// Gets or sets the zone id.
        /// </summary>
        public string ZoneId { get; set; }

        /// <summary>
        /// Gets or sets the zone name.
        /// </summary>
        public string ZoneName { get; set; }
    }
}
