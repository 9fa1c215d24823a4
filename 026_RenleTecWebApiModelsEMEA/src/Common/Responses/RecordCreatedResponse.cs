namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
	/// <summary>
	/// Some operations return a created entity ID to the client.
	/// </summary>
	public class RecordCreatedResponse
	{
		/// <summary>
		/// Parameterless constructor needed for deserialisation.
		/// </summary>
		public RecordCreatedResponse() { }

		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>
		/// The id.
		/// </value>
		public string Id { get; set; }

	}
}
