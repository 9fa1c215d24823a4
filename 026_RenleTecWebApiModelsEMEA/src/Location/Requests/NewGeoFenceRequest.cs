using System;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RenleTec.WebApi.Models.EMEA.Location.Enums;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
	/// <summary>
	/// Creates a geofence; the id is set by the server.
	/// </summary>
	public class NewGeoFenceRequest
	{
		public NewGeoFenceRequest() { }

		/// <summary>
		/// Gets or sets the distance from location in kilometer where device will trigger enter or leave event.
		/// </summary>
		/// <value>
		/// The geo fence radius.
		/// </value>
		public Decimal? Radius { get; set; }

		/// <summary>
		/// Gets or sets the action to be taking when geo fence is triggered.
		/// </summary>
		/// <value>
		/// The geo fence action.
		/// </value>
		public GeoFenceActions? Action { get; set; }
	}
}
