namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    using DataServices.Facades.Models.Models;

    /// <summary>
    /// Asks for the stored zone order of one user at one location.
    /// </summary>
    public class ZoneOrderUserDataRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the location id.
        /// </summary>
        public string LocationId { get; set; }
    }
}
