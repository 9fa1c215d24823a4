namespace RenleTec.WebApi.Models
{
    /// <summary>
    /// Enum that describes heatsetpoint/coolsetpoint status.
    /// </summary>
    public enum SetpointStatus
    {
        /// <summary>
        /// Scheduled is 0, the default when no status is set.
        /// </summary>
        Scheduled,
        Temporary,
        Hold, 
        VacationHold
    }
}
