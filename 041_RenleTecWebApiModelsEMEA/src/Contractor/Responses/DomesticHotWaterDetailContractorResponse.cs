/*
 * Hot water details shown to a contractor, flattening the temperature, state, mode and fault data
 * that DomesticHotWaterStatusResponse nests in sub-objects.
 */
using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
    public partial class DomesticHotWaterDetailContractorResponse
    {
        public string DhwId { get; set; }

        public int DomainId { get; set; }

        public int Instance { get; set; }

        /// <summary>
        /// Nullable; IsTemperatureAvailable says whether it holds a reading.
        /// </summary>
        public decimal? Temperature { get; set; }

        public bool IsTemperatureAvailable { get; set; }

        public DomesticHotWaterState State { get; set; }

        public DomesticHotWaterSetpointMode Mode { get; set; }

        /// <summary>
        /// Nullable end time that goes with Mode.
        /// </summary>
        public DateTime? Until { get; set; }

        public List<ActiveFaultResponse> ActiveFaults { get; set; }
    }
}
