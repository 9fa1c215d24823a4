/*
 * Request body with optional decimal longitude and latitude for a location.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
	public class EditLocationGeoRequest
	{
		public EditLocationGeoRequest() { }

		public decimal? Longitude { get; set; }

		public decimal? Latitude { get; set; }
	}
}
