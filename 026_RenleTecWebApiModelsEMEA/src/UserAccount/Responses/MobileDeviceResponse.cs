using System;
using RenleTec.WebApi.Models.EMEA.UserAccount.Enums;
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    /// <summary>
    /// A registered mobile device. The position fields are null when no position has been reported.
    /// </summary>
    public class MobileDeviceResponse
    {
        public MobileDeviceResponse()
        {
        }
                
        /// <summary>
        /// Unique Device Id.
        /// </summary>        
        public string UniqueId { get; set; }

        /// <summary>
        /// Device name.
        /// </summary>

        public string Name { get; set; }

        /// <summary>
        /// The underlying mobile platform. (iPhone/Android)
        /// </summary>

        public MobilePlatform Platform { get; set; }

        /// <summary>
        /// Boolean to determine if this device can report geo position data.
        /// </summary>
        public bool IsGeoDevice { get; set; }

        /// <summary>
        /// Latitude of the mobile device, can be null.
        /// </summary>
        public decimal? Latitude { get; set; }

        /// <summary>
        /// Longitude of the mobile device, can be null.
        /// </summary>
        public decimal? Longitude { get; set; }

        /// <summary>
        /// UTC time representing when Latitude/Longitude values were reported by the mobile device.
        /// </summary>
        public DateTime? ReportTime { get; set; }

    }
}
