/*
 * Request, derived from AuthorisationTokenBase, for the chart view of a location given by string
 * id.
 */
using System;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class ChartsViewModelRequest : AuthorisationTokenBase
    {
        public ChartsViewModelRequest()
        { }

        public String LocationId { get; set; }
    }
}
