namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum SettingsNotificationsRequestType
    {
        GatewayCommLoss = 0,
        /// <summary>
        /// Later members number implicitly: EvoHomeCommLoss 1, ThermostatFault 2, SendFailed 3.
        /// </summary>
        EvoHomeCommLoss,
        ThermostatFault,
        SendFailed,

        // Members the facades and the app use by these names.
        COMM_TASK_FAILURE = 4,
        CommTaskFailure = 5,
        CommTaskFailures = 6,
        EVO_HOME_COMM_LOST = 7,
        EvoHome = 8,
        EvoHomeCommunicationLost = 9,
        EvoHomeCommunicationLostDelay = 10,
        FailedToSendSystemChangeDelay = 11,
        GATEWAY_COMM_LOST = 12,
        Gateway = 13,
        GatewayCommunicationLost = 14,
        GatewayConnectionLostDelay = 15,
        GatewayLost = 16,
        LANTALIA_THERMOSTATS_ALERT = 17,
        SystemLost = 18,
        ThermostatAlert = 19,
        ThermostatAlerts = 20,
        ThermostatFaultDelay = 21
    }
}
