/*
 * Looks up a record by Id for a user; its UserId hides the inherited one.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    public class GetByIdRequest : AuthorisationTokenBase
    {
        public string Id { get; set; }
        public string UserId { get; set; }
    }
}
