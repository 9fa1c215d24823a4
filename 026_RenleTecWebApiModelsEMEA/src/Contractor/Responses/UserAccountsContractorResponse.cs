using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
	/// <summary>
	/// One page of users for an installer.
	/// </summary>
	public class UserAccountsContractorResponse
	{
		public UserAccountsContractorResponse() {}

		/// <summary>
		/// Gets or sets the page count.
		/// </summary>
		public int PageCount { get; set; }

		/// <summary>
		/// Gets or sets the users.
		/// </summary>
		public List<UserAccountContractorResponse> Users { get; set; }
	}
}
