/*
 * Request, derived from AuthorisationTokenBase, that wraps one AddEventModel describing the event
 * to add.
 */
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class AddEventRequest : AuthorisationTokenBase
    {
        public AddEventRequest()
        {}

        public AddEventModel Event { get; set; }
    }
}
