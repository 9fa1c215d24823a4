using RenleTec.WebApi.Models.EMEA.UserAccount.Enums;
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    /// <summary>
    /// Request body for registering a mobile device for push notifications.
    /// </summary>
    public class RegisterMobileDeviceRequest
    {
        public RegisterMobileDeviceRequest()
        {
        }
        
        /// <summary>
        /// Unique device id
        /// </summary>        
        public string UniqueId { get; set; }

        /// <summary>
        /// Device name
        /// </summary>

        public string Name { get; set; }

        /// <summary>
        /// Mobile platform of the device (Android or Apple)
        /// </summary>

        public MobilePlatform? Platform { get; set; }

        /// <summary>
        /// Push notification registrationId sent by GCM or APNS.
        /// </summary>
        public string PushNotificationRegId { get; set; }     
    }
}
