/*
 * Stores eleven injected dependencies in read-only fields, which are set once in the constructor
 * and fixed for the object's lifetime. The authorisation and status facades are passed to the
 * ReAutheticationFacade base constructor and are not kept in fields here.
 */
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Utilities;
using Melralix.Status.Facade.Interfaces;
using Jallavik.Utilities;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using WebApi.Models.EMEA;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public partial class LocationFacade : ReAutheticationFacade, ILocationFacade
    {
        private readonly ILocationStatusApi _locationStatusApi;
        private readonly ILocationApi _locationApi;
        private readonly ITimeZonesApi _timeZonesApi;
        private readonly IVendorDataApi _vendorDataApi;
        private readonly IGatewayApi _gatewayApi;
        /// <summary>
        /// The field name says email, but its type is the notification settings API; it is filled
        /// from the locationNotificationEmailApi parameter.
        /// </summary>
        private readonly ILocationNotificationSettingsApi _locationNotificationEmailApi;
        private readonly ILocationPermissionApi _locationPermissionApi;
        private readonly ILocationInstallationInfoApi _locationInstallationInfoApi;
        /// <summary>
        /// The serialisation service is the only one of these fields that is not typed as an API
        /// client.
        /// </summary>
        private readonly ISerialisationService _serialisationService;
        private readonly ITemperatureZoneFanModeApi _temperatureZoneFanModeApi;
        private readonly ITemperatureControlSystemActionsApi _temperatureControlSystemActionsApi;

        /// <summary>
        /// The parameters come in a different order from the assignments below. Each one is matched
        /// by name, so reordering either list changes nothing. Callers passing arguments by
        /// position must follow this signature, where serialisationService comes third.
        /// </summary>
        public LocationFacade(
            ILocationStatusApi locationStatusApi,
            ILocationApi locationApi,
            ISerialisationService serialisationService,
            IVendorDataApi vendorDataApi, IGatewayApi gatewayApi,
            ITimeZonesApi timeZonesApi,
            ILocationNotificationSettingsApi locationNotificationEmailApi,
            ILocationPermissionApi locationPermissionApi,
            ILocationInstallationInfoApi locationInstallationInfoApi,
            ITemperatureZoneFanModeApi temperatureZoneFanModeApi,
            ITemperatureControlSystemActionsApi temperatureControlSystemActionsApi,
            IAuthorisationFacade authorisationFacade,
            IMelralixStatusFacade melralixStatusFacade)
            : base(authorisationFacade, melralixStatusFacade)
        {
            _locationStatusApi = locationStatusApi;
            _locationApi = locationApi;
            _timeZonesApi = timeZonesApi;
            _vendorDataApi = vendorDataApi;
            _gatewayApi = gatewayApi;
            _locationNotificationEmailApi = locationNotificationEmailApi;
            _serialisationService = serialisationService;
            _locationPermissionApi = locationPermissionApi;
            _locationInstallationInfoApi = locationInstallationInfoApi;
            _temperatureZoneFanModeApi = temperatureZoneFanModeApi;
            _temperatureControlSystemActionsApi = temperatureControlSystemActionsApi;
        }
    }
}
