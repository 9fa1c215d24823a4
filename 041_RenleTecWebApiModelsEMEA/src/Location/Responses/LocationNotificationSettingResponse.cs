/*
 * Groups a location's notification settings: four typed settings, one per event kind, each a
 * subclass of NotificationSettingResponseBase, plus an Emails list of strings.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;

namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
    public class LocationNotificationSettingResponse
    {
        /// <summary>
        /// Each setting has its own empty subclass, so the four properties differ in type even
        /// though none adds members.
        /// </summary>
        public LocationNotificationGatewayLostSettingResponse GatewayLost { get; set; }
        public LocationNotificationSystemLostSettingResponse SystemLost { get; set; }
        public LocationNotificationCommTaskSettingResponse CommTaskFailures { get; set; }
        public LocationNotificationThermostatAlertsSettingResponse ThermostatAlerts { get; set; }
        public List<string> Emails { get; set; }
    }
}
