/*
 * Notification settings in four pairs, each an Int32 minute threshold with an enable flag. They
 * cover gateway and EvoHome communication loss, thermostat alerts and CommTask failures.
 * SystemNotificationRequest reuses this type to send the values back.
 */
using System;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class SystemNotificationResponse
    {
        public SystemNotificationResponse() { }

        public Int32 GatewayCommunicationLostMinutes { get; set; }

		public Int32 EvoHomeCommunicationLostMinutes { get; set; }

		public Int32 ThermostatAlertMinutes { get; set; }

		public Int32 CommTaskFailureMinutes { get; set; }

		public Boolean IsGatewayCommunicationLostEnabled { get; set; }

		public Boolean IsEvoHomeCommunicationLostEnabled { get; set; }

		public Boolean IsThermostatAlertEnabled { get; set; }

		public Boolean IsCommTaskFailureEnabled { get; set; }
    }
}
