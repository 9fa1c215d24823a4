using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
	/// <summary>
	/// Some operations return one or multiple created entities ids to the client.
	/// </summary>
	public class RecordsCreatedResponse
	{
		public RecordsCreatedResponse() { }

		/// <summary>
		/// Gets or sets the ids.
		/// </summary>
		/// <value>
		/// The ids.
		/// </value>
		public List<string> Ids { get; set; }
	}
}
