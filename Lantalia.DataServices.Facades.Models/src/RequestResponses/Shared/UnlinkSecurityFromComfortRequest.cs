using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    /// <summary>
    /// Request for unlinking a Comfort (LANTALIA) Location from a Security (TCWA) system.
    /// </summary>
    public class UnlinkSecurityFromComfortRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// The LANTALIA Comfort Location Id.
        /// </summary>
        public string LocationId { get; set; }
    }
}
