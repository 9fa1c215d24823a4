/*
 * A registered mobile device: id, name, platform, geo-device flag and last position with report
 * time; Platform and IsGeoDevice are non-nullable here though optional in the requests, while
 * position fields stay nullable.
 */
using System;
using RenleTec.WebApi.Models.EMEA.UserAccount.Enums;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    public class MobileDeviceResponse
    {
        public string UniqueId { get; set; }
        public string Name { get; set; }
        public MobilePlatform Platform { get; set; }
        public bool IsGeoDevice { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public DateTime? ReportTime { get; set; }
    }
}
