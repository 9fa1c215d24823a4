namespace Melralix.Status.Api.Models
{
    /// <summary>
    /// The state the status service reports for an application.
    /// </summary>
    public enum ApiStatus
    {
        Success,
        Information,
        Warning,
        Error,
        Misconfigured
    }
}
