namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enum describes State of tasks.
    /// </summary>
    public enum CommTaskState
    {
        /// <summary>
        /// Created is 0; Succeeded and Failed are 3 and 4.
        /// </summary>
        Created,
        Running,
        Repeated,
        Succeeded,
        Failed
    }
}
