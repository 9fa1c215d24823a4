using System;
using RenleTec.WebApi.Models.EMEA.Location.Enums;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
	/// <summary>
	/// Partial edit of a geofence; null fields show what was not sent.
	/// </summary>
	public class EditGeoFenceRequest
	{
		public EditGeoFenceRequest() { }

		/// <summary>
		/// Gets or sets the identifier of the geo fence being edited
		/// </summary>
		/// <value>
		/// The edit geo fence.
		/// </value>
		public String Id { get; set; }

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
