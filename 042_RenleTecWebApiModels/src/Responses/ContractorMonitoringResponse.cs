namespace RenleTec.WebApi.Models.Responses
{
using System.Collections.Generic;

	/// <summary>
	/// Both members are private, so serializers that use only public members send nothing from this
	/// type.
	/// </summary>
	public class ContractorMonitoringResponse
	{
		private AccessLevel LevelOfAccess { get; set; }
		private List<ContactPreferences> ContactPreferences { get; set; }
	}

	/// <summary>
	/// Internal type; it cannot be referenced from outside this assembly.
	/// </summary>
	internal class ContactPreferences
	{
		public byte ContactPriority { get; set; }
		public ContactType ContactType { get; set; }
		public string ContactName { get; set; }
		public string ContactValue { get; set; }
	}
}
