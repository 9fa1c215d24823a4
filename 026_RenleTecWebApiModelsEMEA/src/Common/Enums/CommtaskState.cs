namespace RenleTec.WebApi.Models.EMEA.Common.Enums
{
    /// <summary>
    /// Lifecycle states of a task. All of them are read only, and Repeated can follow both success
    /// and failure.
    /// </summary>
    public enum CommtaskState
    {
        /// <summary>
        /// Read only. task instance is initialized but not yet running.
        /// </summary>
        Created = 0,

        /// <summary>
        /// Read only. task has been posted to queue but has not been fetched for the first run yet.
        /// </summary>
        Running = 1,

        /// <summary>
        /// Read only. task has been posted to queue; was executed, success or failure,
        /// and needs to be re-executed (reposted) in future.
        /// </summary>
        Repeated = 2,

        /// <summary>
        /// Read only. task has been executed successfully, and no further execution is required
        /// unless repost requested.
        /// </summary>
        Succeeded = 3,

        /// <summary>
        /// Read only. task has failed during execution, and no further execution is required
        /// unless repost requested.
        /// </summary>
        Failed = 4,

        // Members the facades and the app use by these names.
        Completed = 5
    }
}
