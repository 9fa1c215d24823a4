namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    /// <summary>
    /// Request body for switching geo reporting of a device on or off.
    /// </summary>
    public class MobileDeviceGeoSettingsRequest
    {
        public MobileDeviceGeoSettingsRequest()
        {
        }
               
        /// <summary>
        /// This sets the flag for the mobile device's geo settings.
        /// </summary>
        public bool? IsGeoDevice { get; set; }

    }
}
