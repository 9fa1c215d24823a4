using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Requests
{
	/// <summary>
	/// Applies one demand-response event to several devices.
	/// </summary>
	public class DrEventMultipleRequest
	{
        /// <summary>
        /// DrEventRequest
        /// </summary>
        public DrEventRequest DrEventRequest { get; set; }

        /// <summary>
        /// DeviceIds to apply event to
        /// </summary>
		public List<int> DeviceIds { get; set; }
	}
}
