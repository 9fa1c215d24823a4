namespace Melralix.Status.Facade.Interfaces.Models
{
    /// <summary>
    /// Input for IMelralixStatusFacade.GetMelralixStatus; both properties are plain settable strings
    /// with no validation here.
    /// </summary>
    public class GetMelralixStatusRequest
    {
        public string AppIdentifier { get; set; }
        public string BaseUrl { get; set; }
    }
}
