/*
 * Reports a mobile device position as nullable decimal latitude and longitude plus an optional
 * report time.
 */
using System;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class MobileDevicePositionUpdateRequest
    {
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public DateTime? ReportTime { get; set; }
    }
}
