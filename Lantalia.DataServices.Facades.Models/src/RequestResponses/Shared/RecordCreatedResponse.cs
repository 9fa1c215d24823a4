/*
 * Returns the Id of a newly created record with the token fields.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    public class RecordCreatedResponse: AuthorisationTokenBase
    {
        public string Id { get; set; }
    }
}
