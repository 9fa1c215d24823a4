/*
 * Request, derived from AuthorisationTokenBase, for the week schedule of one zone given by string
 * id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class ZoneWeekScheduleRequest : AuthorisationTokenBase
    {
        public ZoneWeekScheduleRequest() { }
       
        public string ZoneId { get; set; }
    }
}
