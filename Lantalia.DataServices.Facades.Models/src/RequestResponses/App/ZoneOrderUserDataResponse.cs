/*
 * Returns a user's zone order as a list of strings.
 */
namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    using System.Collections.Generic;

    public class ZoneOrderUserDataResponse
    {
        public List<string> ZoneOrder { get; set; }
    }
}
