using System.Collections.Generic;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    /// <summary>
    /// Camera Information for showing it in the Hub Settings and for reordering the cameras
    /// </summary>
    public class SecurityCameraOrderInfoResponse
   {
        /// <summary>
        /// All cameras name
        /// </summary>
        public List<SecurityCameraOrderResponse> Cameras { get; set; }
    }
}
