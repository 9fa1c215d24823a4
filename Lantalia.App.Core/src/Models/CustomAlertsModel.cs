using System.Collections.Generic;

namespace Lantalia.App.Core.Models
{
	public class CustomAlertsModel
	{
		public CustomAlertsModel ()
		{
		}

		/// <summary>
		/// the zone the user is looking at - needed when rendering the select room dialog
		/// </summary>
		/// <value>The zone identifier.</value>
		public int ZoneId{get;set;}

		/// <summary>
		/// Null unless set by the caller.
		/// </summary>
		public List<CustomAlertModel> Alerts { get; set; }
	}
}
