/*
 * Limits a zone schedule keeps: minimum and maximum switchpoints per day, plus the resolution of
 * switchpoint times and of setpoint values.
 */
using System;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneScheduleCapabilitiesResponse
    {
        public int MaxSwitchpointsPerDay { get; set; }
        public int MinSwitchpointsPerDay { get; set; }
        public TimeSpan TimingResolution { get; set; }
        public decimal SetpointValueResolution { get; set; }
    }
}
