using System;
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    /// <summary>
    /// Position report from a mobile device. ReportTime is in UTC.
    /// </summary>
    public class MobileDevicePositionUpdateRequest
    {
        public MobileDevicePositionUpdateRequest()
        {
        }
                
        /// <summary>
        /// New latitude value for the mobile device
        /// </summary>        
        public decimal? Latitude { get; set; }

        /// <summary>
        /// New longitude value for the mobile device
        /// </summary>

        public decimal? Longitude { get; set; }

        /// <summary>
        /// UTC time representing when Latitude/Longitude values were reported by the mobile device.
        /// </summary>
        public DateTime? ReportTime { get; set; }
    }
}
