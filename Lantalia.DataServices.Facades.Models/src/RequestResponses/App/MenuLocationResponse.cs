/*
 * Holds the locations for a menu, the default one, and whether a gateway exists.
 */
namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    using System.Collections.Generic;
    using DataServices.Facades.Models.Models;

    public class MenuLocationResponse
    {
        public bool HasGateway { get; set; }

        /// <summary>
        /// A public field, not a property, that starts as an empty list, so callers can add to it
        /// at once.
        /// </summary>
        public List<LocationItemModel> Locations = new List<LocationItemModel>(); 

        public LocationItemModel DefaultLocation { get; set; }
    }
}
