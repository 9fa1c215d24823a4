/*
 * Request, derived from AuthorisationTokenBase, that carries a single Guid identifier.
 */
using System;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class GenericGuidRequest : AuthorisationTokenBase
    {
        public GenericGuidRequest() { }

        public Guid Id { get; set; }
    }
}
