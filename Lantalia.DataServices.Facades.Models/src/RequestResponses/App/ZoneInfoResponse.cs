namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    using System.Collections.Generic;

    /// <summary>
    /// Lists zones with id, name and a hot water flag; Zones defaults to null.
    /// </summary>
    public class ZoneInfoResponse
    {
        /// <summary>
        /// Get and Set for zone information response.
        /// </summary>        
        public List<ZoneResponse> Zones { get; set; }
    }
}
