namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    using DataServices.Facades.Models.Models;

    /// <summary>
    /// Derives from AuthorisationTokenBase, so this response also carries the token members.
    /// </summary>
    public class GetUserInfoByPasswordResetKeyResponse : AuthorisationTokenBase
    {
        /// <summary>
        /// Gets or sets the user Email Address.
        /// </summary>
        public string Username { get; set; }
}
}
