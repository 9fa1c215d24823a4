/*
 * Requests quick actions for a numeric system id, with an allData flag the constructor sets to
 * false.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class QuickActionRequestGetBySystemId : AuthorisationTokenBase
    {
        public QuickActionRequestGetBySystemId()
        {
            allData = false;
        }

        public int SystemId { get; set; }

        public bool allData { get; set; }
    }
}
