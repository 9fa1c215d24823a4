/*
 * Request with a nullable flag setting whether the mobile device is a geo device.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class MobileDeviceGeoSettingsRequest
    {
        public bool? IsGeoDevice { get; set; }
    }
}
