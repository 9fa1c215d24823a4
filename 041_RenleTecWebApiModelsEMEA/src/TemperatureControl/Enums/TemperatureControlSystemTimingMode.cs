namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums
{
    /// <summary>
    /// Positional, Period 0 and Duration 1.
    /// </summary>
    public enum TemperatureControlSystemTimingMode
    {
        // Note: Do not to reorder, add new elements at the end of the enum list to preserve schema backward compatibility!!!
        Period,
        Duration
    }
}
