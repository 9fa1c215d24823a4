/*
 * Location reads and writes: the menu of locations, one location's system, its alerts, the zone
 * fan and system mode updates, and a plain location update.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface ILocationFacade
    {
        Task<ResponseData<MenuLocationResponse>> MenuLocations(MenuLocationRequest menuLocationRequest);

        /// <summary>
        /// Besides the request, the caller passes an updateQuickActions flag on each read of the
        /// system.
        /// </summary>
        Task<ResponseData<LocationSystemResponse>> LocationSystem(LocationSystemRequest locationSystemRequest, bool updateQuickActions);

        /// <summary>
        /// The system id goes beside the alert request, not inside it.
        /// </summary>
        Task<ResponseData<LocationAlertResponse>> LocationAlerts(LocationAlertRequest locationAlertRequest, string systemId);

        /// <summary>
        /// Both mode updates answer with a RecordCreatedResponse rather than a bare ResponseBase.
        /// </summary>
        Task<ResponseData<RecordCreatedResponse>> UpdateZoneFanModeSettings(ZoneFanModeUpdateRequest request);

        Task<ResponseData<RecordCreatedResponse>> UpdateZoneSystemModeSettings(ZoneSystemModeUpdateRequest request);

        Task<ResponseBase> UpdateLocationOnly(UpdateLocationOnlyRequest request);
    }
}
