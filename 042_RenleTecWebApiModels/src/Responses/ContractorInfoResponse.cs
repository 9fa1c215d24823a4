/*
 * Contractor details: an integer ID plus company name, contact, postal address parts, phone,
 * email, website and comments, all stored as plain strings.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class ContractorInfoResponse
	{
		public int ContractorID { get; set; }
		public string CompanyName { get; set; }
		public string MainContact { get; set; }
		public string StreetAddress { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string ZipCode { get; set; }
		public string Country { get; set; }
		public string Telephone { get; set; }
		public string Comments { get; set; }
		public string Email { get; set; }
		public string Website { get; set; }
	}
}
