using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;

namespace RenleTec.WebApi.Models.EMEA.Authentication.Responses
{
	/// <summary>
	/// Marked EMEAV1 like the other sign-in contracts.
	/// </summary>
	[RequiredRolesEMEA("EMEAV1")]
	public class LoginResponse
	{
		public LoginResponse(){}

		/// <summary>
		/// Gets or sets the access token string as issued by the authorization server.
		/// </summary>
		public string AccessToken { get; set; }

		/// <summary>
		/// Gets or sets the access token expiration time, in seconds.
		/// </summary>
		public int ExpiresIn { get; set; }

		/// <summary>
		/// Gets or sets the refresh token, which can be used to obtain a new
		/// access token using the same authorization grant .
		/// </summary>
		public string RefreshToken { get; set; }

		/// <summary>
		/// Gets or sets user info
		/// </summary>
		public UserAccountResponse UserInfo{get; set; }

        /// <summary>
        /// Gets or sets if Emea EULA has been accepted
        /// </summary>
        public bool? LatestEulaAccepted {get; set; }
	}
}
