/*
 * One control system under a gateway in the contractor tree, holding its mode, faults, zone list
 * and at most one hot water entry.
 */
using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
    public partial class TemperatureControlSystemDetailContractorResponse
    {
        public string SystemId { get; set; }

        public int DomainId { get; set; }

        public int Instance { get; set; }

        public TemperatureControlSystemModelType ModelType { get; set; }

        public TemperatureControlSystemMode Mode { get; set; }

        /// <summary>
        /// Nullable end time that goes with Mode.
        /// </summary>
        public DateTime? Until { get; set; }

        public List<ActiveFaultResponse> ActiveFaults { get; set; }

        public List<TemperatureZoneDetailContractorResponse> Zones { get; set; }

        /// <summary>
        /// This is a single object rather than a list, so one system carries at most one hot water
        /// circuit.
        /// </summary>
        public DomesticHotWaterDetailContractorResponse DHW { get; set; }
    }
}
