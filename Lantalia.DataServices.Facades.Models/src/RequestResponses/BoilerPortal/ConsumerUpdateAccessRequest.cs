/*
 * Sends the location ids for a contractor's access update; LocationIds is any IEnumerable, so it
 * may be lazy or null.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class ConsumerUpdateAccessRequest : AuthorisationTokenBase
    {
        public string ContractorId { get; set; }
        public IEnumerable<string> LocationIds { get; set; }
    }
}
