/*
 * Reports the current system mode, an optional TimeUntil, and whether the mode is permanent.
 */
using System;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses
{
    public class TemperatureControlSystemModeStatusResponse
    {
        public TemperatureControlSystemMode Mode { get; set; }
        public DateTime? TimeUntil { get; set; }
        public bool IsPermanent { get; set; }
    }
}
