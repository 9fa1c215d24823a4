/*
 * Returns one shared location as a LocationItemModel.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetSharedLocationResponse : AuthorisationTokenBase
    {
        public LocationItemModel Location { get; set; }
    }
}
