/*
 * Request body holding a single Enabled flag, which is false unless set.
 */
namespace RenleTec.WebApi.Models.Requests
{
    public class DeviceTrackingRequest
    {
        public bool Enabled { get; set; }
    }
}
