/*
 * Wraps the single LocationItemModel returned for a location's system.
 */
namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    using DataServices.Facades.Models.Models;

    public class LocationSystemResponse
    {
        public LocationItemModel LocationModel { get; set; }
    }
}
