/*
 * Vacation hold limits for a zone: whether it can be changed or cancelled, and optional minimum
 * and maximum duration and timing resolution.
 */
using System;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneVacationHoldCapabilitiesResponse
    {
        public bool IsChangeable { get; set; }
        public bool IsCancelable { get; set; }
        public TimeSpan? MinDuration { get; set; }
        public TimeSpan? MaxDuration { get; set; }
        public TimeSpan? TimingResolution { get; set; }
    }
}
