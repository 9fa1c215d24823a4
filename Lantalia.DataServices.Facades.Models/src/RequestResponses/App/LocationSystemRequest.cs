namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    using DataServices.Facades.Models.Enums;
    using DataServices.Facades.Models.Models;

    /// <summary>
    /// Request for one user's location and the quick action mode to apply to its system; the token
    /// comes from AuthorisationTokenBase.
    /// </summary>
    public class LocationSystemRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the location id.
        /// </summary>
        public string LocationId { get; set; }

        public bool IsOwner { get; set; }

        /// <summary>
        /// Gets or sets the system quick action mode.
        /// </summary>
        public QuickActionType QuickAction { get; set; }
    }
}
