/*
 * Request, derived from AuthorisationTokenBase, that carries a single integer identifier.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class GenericIdRequest : AuthorisationTokenBase
    {
        public GenericIdRequest() { }

        public int Id { get; set; }
    }
}
