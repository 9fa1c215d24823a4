namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    /// <summary>
    /// Values are implicit from zero, so an unset result reads as Success.
    /// </summary>
    public enum CommTaskResult 
    {
        Success,
        Failure,
        NotFound,
        TimeOut,

        // Members the facades and the app use by these names.
        Expired,
        Failed,
        Pending,
        Succeeded,
        Successful,
        TimedOut
    }
}
