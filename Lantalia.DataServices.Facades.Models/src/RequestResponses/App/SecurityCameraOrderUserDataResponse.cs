using System.Collections.Generic;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    /// <summary>
    /// List order is the display order of the cameras.
    /// </summary>
    public class SecurityCameraOrderUserDataResponse
    {
        /// <summary>
        /// The security camera order
        /// </summary>
        public List<string> SecurityCameraOrder { get; set; }
    }
}
