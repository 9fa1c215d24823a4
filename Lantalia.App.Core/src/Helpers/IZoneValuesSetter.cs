/*
 * Fills a zone from a location model and a zone item model in one call.
 */
using Honeywell.AppAnalyticsService;
using Lantalia.App.Core.ViewModels;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.Helpers
{
    public interface IZoneValuesSetter
    {
        void SetZoneValues(IZone zoneToSet, LocationItemModel location, ZoneItemModel zone);
    }
}
