namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    using DataServices.Facades.Models.Models;

    /// <summary>
    /// UserId is a string here, unlike the int in ResetPasswordRequest.
    /// </summary>
    public class GetUserInfoRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        public string UserId { get; set; }
    }
}
