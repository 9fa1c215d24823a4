namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    using DataServices.Facades.Models.Models;

    /// <summary>
    /// Sends the old password beside the new one; a wrong old password pairs with the
    /// CurrentPasswordIncorrect error code.
    /// </summary>
    public class UpdatePasswordRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// Gets or sets the old user password.
        /// </summary>
        public string OldPassword { get; set; }

        /// <summary>
        /// Gets or sets the new user password.
        /// </summary>
        public string NewPassword { get; set; }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        public string UserId { get; set; }
    }
}
