namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enums describes name of running Dr phase.
    /// </summary>
    public enum DrPhase
    {
        NotStarted,
        Phase1,
        Phase2,
        Phase3,
        /// <summary>
        /// Completed is set to 6, leaving 4 and 5 unused; Aborted is 7 and Undefined 8.
        /// </summary>
        Completed = 6,
        Aborted,
        Undefined
    }
}
