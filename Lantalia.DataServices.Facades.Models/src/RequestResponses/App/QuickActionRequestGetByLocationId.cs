/*
 * Quick action lookup by location id, held here as an int. The allData flag starts false unless
 * the caller sets it.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class QuickActionRequestGetByLocationId : AuthorisationTokenBase
	{
		public QuickActionRequestGetByLocationId () {
            allData = false;
        }
        public int LocationId { get; set; }
        public bool allData { get; set; }

	}
}
