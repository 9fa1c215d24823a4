/*
 * Request, derived from AuthorisationTokenBase, for the week schedule of a location given by
 * string id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class LocationWeekScheduleRequest : AuthorisationTokenBase
    {
        public LocationWeekScheduleRequest() { }
       
        public string LocationId { get; set; }
    }
}
