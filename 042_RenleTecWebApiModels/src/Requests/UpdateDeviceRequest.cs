namespace RenleTec.WebApi.Models.Requests
{
    /// <summary>
    /// Renames a device.
    /// </summary>
    public class UpdateDeviceRequest
    {
        public string Name { get; set; }
    }
}
