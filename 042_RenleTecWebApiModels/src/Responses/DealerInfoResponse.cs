/*
 * A dealer's company name, contact, address, phone, email, website and comments, all as strings.
 * Unlike ContractorInfoResponse it has no ID, and it spells Zipcode with a lowercase c.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class DealerInfoResponse
	{
		public string CompanyName { get; set; }
		public string MainContact { get; set; }
		public string StreetAddress { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Zipcode { get; set; }
		public string Country { get; set; }
		public string Telephone { get; set; }
		public string Email { get; set; }
		public string Website { get; set; }
		public string Comments { get; set; }
	}
}
