/*
 * Sets the hot water state and mode, with an optional end time; each field is nullable, so any of
 * them may be omitted.
 */
using System;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests
{
    public partial class DomesticHotWaterStateRequest
    {
        public DomesticHotWaterState? State { get; set; }

        public DomesticHotWaterSetpointMode? Mode { get; set; }

        public DateTime? UntilTime { get; set; }
    }
}
