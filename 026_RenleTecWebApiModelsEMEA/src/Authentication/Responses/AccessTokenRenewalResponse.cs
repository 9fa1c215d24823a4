namespace RenleTec.WebApi.Models.EMEA.Authentication.Responses
{
	/// <summary>
	/// Carries the same EMEAV1 role rule as the login types.
	/// </summary>
	[RequiredRolesEMEA("EMEAV1")]
	public class AccessTokenRenewalResponse
	{
		/// <summary>
		/// Renewal returns no refresh token, so a client keeps the one it got at login.
		/// </summary>
		public AccessTokenRenewalResponse() {}

		/// <summary>
		/// Gets or sets the access token string as issued by the authorization server.
		/// </summary>
		public string AccessToken { get; set; }

		/// <summary>
		/// Gets or sets the access token expiration time, in seconds.
		/// </summary>
		public int ExpiresIn { get; set; }

		/// <summary>
		/// Gets or sets user info
		/// </summary>
		public UserAccount.Responses.UserAccountResponse UserInfo { get; set; }

        /// <summary>
        /// Gets or sets if Emea EULA has been accepted
        /// </summary>
        public bool? LatestEulaAccepted {get; set; }
	}
}
