using System;
using RenleTec.WebApi.Models.EMEA.Location.Enums;

namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
	/// <summary>
	/// Stored geofence; the fields are not nullable.
	/// </summary>
	public class GeoFenceResponse
	{
		public GeoFenceResponse() {}

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		public String Id { get; set; }

		/// <summary>
		/// Gets or sets the distance from location in meter where device will trigger enter or leave event.
		/// </summary>
		/// <value>
		/// The geo fence radius.
		/// </value>
		public decimal Radius { get; set; }

		/// <summary>
		/// Gets or sets the action to be taking when geo fence is triggered.
		/// </summary>
		/// <value>
		/// The geo fence action.
		/// </value>
		public GeoFenceActions Action { get; set; }
	}
}
