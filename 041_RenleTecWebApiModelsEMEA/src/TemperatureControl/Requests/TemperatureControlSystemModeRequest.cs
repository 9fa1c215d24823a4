/*
 * Request to switch the system mode; all three members are nullable, so a client can omit the end
 * time or the permanent flag.
 */
using System;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Requests
{
    public class TemperatureControlSystemModeRequest
    {
        public TemperatureControlSystemMode? SystemMode { get; set; }
        public DateTime? TimeUntil { get; set; }
        public bool? Permanent { get; set; }
    }
}
