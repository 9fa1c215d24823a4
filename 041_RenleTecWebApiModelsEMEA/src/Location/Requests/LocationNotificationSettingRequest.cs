/*
 * All notification settings for a location in one body: four alert kinds, each with the base's
 * enable flag and delay, plus the email recipients.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public class LocationNotificationSettingRequest
    {
        public LocationNotificationGatewayLostSettingRequest GatewayLost { get; set; }
        public LocationNotificationSystemLostSettingRequest SystemLost { get; set; }
        public LocationNotificationCommTaskSettingRequest CommTaskFailures { get; set; }        
        public LocationNotificationThermostatAlertsSettingRequest ThermostatAlerts { get; set; }
        public List<string> Emails { get; set; }
    }
}
