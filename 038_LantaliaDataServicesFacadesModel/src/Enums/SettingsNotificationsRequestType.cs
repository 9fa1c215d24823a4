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
        SendFailed
    }
}
