namespace RenleTec.WebApi.Models.Requests.LiveFeed
{
    /// <summary>
    /// This enum describes type of live feed event.
    /// </summary>
    public enum LiveFeedStreamingEventType
    {
        /// <summary>
        /// Values run 0 to 8 in declaration order; new event types should be appended to keep
        /// numbers stable.
        /// </summary>
        Setpoint,
        SystemSwitch,
        IndoorTemperature,
        OutdoorTemperature,
        HeatCoolDemand,
        FanSwitch,
        IndoorHumidity,
        OutdoorHumidity,
        OtbActivated
    }
}
