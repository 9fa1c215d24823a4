/*
 * Alert summary for a location: four flags for gateway or temperature-control communication loss,
 * low controller battery and sensor failure, plus an optional system device id.
 */
using System;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class LocationAlertResponse
    {
        public LocationAlertResponse() { }

        public Int32? SystemDeviceId { get; set; }
        public Boolean HasGatewayCommunicationLostAlerts { get; set; }
        public Boolean HasTempControlSystemCommunicationLostAlerts { get; set; }
        public Boolean HasTempControlSystemControllerBatteryLowAlerts { get; set; }
        public Boolean HasTempControlSystemSensorFailureAlerts { get; set; }
    }
}
