/*
 * Request to set a user's principal location.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class UpdatePrincipalLocationRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// Hides the inherited UserId; base-typed references see a separate value.
        /// </summary>
        public string UserId { get; set; }
        public string PrincipalLocationId { get; set; }
    }
}
