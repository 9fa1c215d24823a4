/*
 * A contractor's name, address parts, contact person, phone, website, email, tag line, optional
 * rating and portal ID string. Every member is virtual, so a subclass can override any of them.
 * FiveStarRating stays null when no rating is set.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class ContractorResponse
	{
		public virtual string ContractorName { get; set; }
		public virtual string Country { get; set; }
		public virtual string State { get; set; }
		public virtual string City { get; set; }
		public virtual string ZipCode { get; set; }
		public virtual string Street { get; set; }
		public virtual string ContactPerson { get; set; }
		public virtual string PhoneNumber { get; set; }
		public virtual string Website { get; set; }
		public virtual string Email { get; set; }
		public virtual string TagLine { get; set; }
		public virtual int? FiveStarRating { get; set; }
		public virtual string ContractorPortalId { get; set; }
	}
}
