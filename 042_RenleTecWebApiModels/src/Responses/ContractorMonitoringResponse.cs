/*
 * Gives a contractor's access level and a list of contact preferences. Each preference holds a
 * byte priority, a contact type, a name and a value.
 */
namespace RenleTec.WebApi.Models.Responses
{
using System.Collections.Generic;

	public class ContractorMonitoringResponse
	{
		public AccessLevel LevelOfAccess { get; set; }
		public List<ContactPreferences> ContactPreferences { get; set; }
	}

	public class ContactPreferences
	{
		public byte ContactPriority { get; set; }
		public ContactType ContactType { get; set; }
		public string ContactName { get; set; }
		public string ContactValue { get; set; }
	}
}
