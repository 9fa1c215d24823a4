using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
	/// <summary>
	/// One page of homes for an installer.
	/// </summary>
	public class LocationListContractorResponse
	{
		public LocationListContractorResponse() {}

		/// <summary>
		/// Gets or sets the page count.
		/// </summary>
		public int PageCount { get; set; }

		/// <summary>
		/// Gets or sets the location list .
		/// </summary>
		public List<LocationContractorResponse> Locations { get; set; }

		/// <summary>
		/// Gets or sets the total location count, for Pagination control.
		/// </summary>
		public int TotalLocationCount { get; set; }
	}
}
