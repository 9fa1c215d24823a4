namespace RenleTec.WebApi.Models
{
    /// <summary>
    /// This enum describes quick action button for touch screen used in all appliances except of native thermostat.g
    /// </summary>
    public enum EvoTouchQuickActions
    {
        /// <summary>
        /// Touch screen possitions can not be altered.
        /// </summary>
        Auto,

        /// <summary>
        /// Hiding button Off button on touchscreen.
        /// </summary>
        HeatingOff,

        /// <summary>
        /// Hiding button with Auto on touchscreen.
        /// </summary>
        AutoWithEco,

        /// <summary>
        /// Hiding button with Away on touchscreen.
        /// </summary>
        Away,

        /// <summary>
        /// Hiding button with Day device/package type 
        /// </summary>
        DayOff,

        /// <summary>
        /// Hiding button with Reset on touchscreen.
        /// </summary>
        AutoWithReset = 6,

        /// <summary>
        /// Hiding button with custom on touchscreen.
        /// </summary>
        Custom = 7
    }
}
