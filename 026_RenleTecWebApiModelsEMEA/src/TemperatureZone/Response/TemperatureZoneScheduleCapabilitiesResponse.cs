/*
 * Returned as the ScheduleCapabilities of zone installation info; holds bounds on switchpoint
 * count per day, a time step and a setpoint value step.
 */
using System;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneScheduleCapabilitiesResponse
    {
        public TemperatureZoneScheduleCapabilitiesResponse()
        {
        }
        public int MaxSwitchpointsPerDay { get; set; }

        public int MinSwitchpointsPerDay { get; set; }

        public TimeSpan TimingResolution { get; set; }

        public decimal SetpointValueResolution { get; set; }
    }
}
