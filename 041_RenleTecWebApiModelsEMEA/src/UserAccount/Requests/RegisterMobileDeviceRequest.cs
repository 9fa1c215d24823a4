/*
 * Registers a mobile device by unique id and name, with a nullable platform and a
 * PushNotificationRegId string.
 */
using RenleTec.WebApi.Models.EMEA.UserAccount.Enums;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class RegisterMobileDeviceRequest
    {
        public string UniqueId { get; set; }
        public string Name { get; set; }
        public MobilePlatform? Platform { get; set; }
        public string PushNotificationRegId { get; set; }
    }
}
