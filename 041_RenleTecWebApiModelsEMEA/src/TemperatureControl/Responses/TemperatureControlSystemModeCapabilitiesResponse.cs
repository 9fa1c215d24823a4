/*
 * States what one system mode allows: permanent and temporary use as plain flags, and, as nullable
 * values, a maximum duration, timing resolution and timing mode.
 */
using System;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses
{
    public class TemperatureControlSystemModeCapabilitiesResponse
    {
        public TemperatureControlSystemMode SystemMode { get; set; }
        public bool CanBePermanent { get; set; }
        public bool CanBeTemporary { get; set; }
        /// <summary>
        /// Null leaves the limit unstated, which differs from a TimeSpan.Zero value.
        /// </summary>
        public TimeSpan? MaxDuration { get; set; }
        public TimeSpan? TimingResolution { get; set; }
        public TemperatureControlSystemTimingMode? TimingMode { get; set; }
    }
}
