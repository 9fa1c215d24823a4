/*
 * Names the four alert kinds a notification setting refers to, valued 0 to 3; every later member
 * is an alias for one of them.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum SettingsNotificationsRequestType
    {
        /// <summary>
        /// The next three members count up from this zero, so GatewayCommLoss, EvoHomeCommLoss,
        /// ThermostatFault and SendFailed are 0 to 3.
        /// </summary>
        GatewayCommLoss = 0,
        EvoHomeCommLoss,
        ThermostatFault,
        SendFailed,

        // The app, the facades and the views name the four alerts in other words as well.
        GatewayCommunicationLost = GatewayCommLoss, GatewayConnectionLostDelay = GatewayCommLoss,
        /// <summary>
        /// Parsing any alias gives the same value, but turning that value back into text may return
        /// any name that shares it.
        /// </summary>
        GatewayLost = GatewayCommLoss, Gateway = GatewayCommLoss, GATEWAY_COMM_LOST = GatewayCommLoss,
        EvoHomeCommunicationLost = EvoHomeCommLoss, EvoHomeCommunicationLostDelay = EvoHomeCommLoss,
        SystemLost = EvoHomeCommLoss, EvoHome = EvoHomeCommLoss, EVO_HOME_COMM_LOST = EvoHomeCommLoss,
        ThermostatFaultDelay = ThermostatFault, ThermostatAlerts = ThermostatFault,
        ThermostatAlert = ThermostatFault, LANTALIA_THERMOSTATS_ALERT = ThermostatFault,
        FailedToSendSystemChangeDelay = SendFailed, CommTaskFailures = SendFailed,
        CommTaskFailure = SendFailed, COMM_TASK_FAILURE = SendFailed
    }
}
