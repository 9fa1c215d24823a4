namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
	/// <summary>
	/// Links one user to one home.
	/// </summary>
	public class LocationPermissionResponse
	{
		public LocationPermissionResponse() {}
		/// <summary>
		/// Gets or sets the user identifier.
		/// </summary>
		/// <value>
		/// The user identifier.
		/// </value>
		public string UserId { get; set; }

		/// <summary>
		/// Gets or sets the location identifier.
		/// </summary>
		/// <value>
		/// The location identifier.
		/// </value>
		public string LocationId { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [is location owner].
		/// </summary>
		/// <value>
		/// <c>true</c> if [is location owner]; otherwise, <c>false</c>.
		/// </value>
		public bool IsLocationOwner { get; set; }
	}
}
