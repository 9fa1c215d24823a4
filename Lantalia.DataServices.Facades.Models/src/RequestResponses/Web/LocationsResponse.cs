/*
 * Returns a user's locations.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class LocationsResponse : AuthorisationTokenBase
    {
        /// <summary>
        /// A public field, not a property, initialised empty so it is never null unless reassigned.
        /// </summary>
        public List<LocationItemModel> Locations = new List<LocationItemModel>();
    }
}
