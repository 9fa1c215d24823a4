using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    /// <summary>
    /// Request for linking a Comfort (LANTALIA) Location to a Security (TCWA) system.
    /// </summary>
    public class LinkComfortToSecurityRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// The LANTALIA Comfort Location Id.
        /// </summary>
        public string LocationId { get; set; }

        /// <summary>
        /// The Security (TCWA) username of the Security (TCWA) system. 
        ///  Note: Can be either the system's Email or the system's UserID.
        /// </summary>
        public string SecurityUsername { get; set; }
    }
}
