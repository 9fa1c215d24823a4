/*
 * A fault given by its type and the DateTime since which it has held.
 */
using System;
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
    public partial class ActiveFaultResponse
    {
        public FaultType FaultType { get; set; }

        public DateTime Since { get; set; }
    }
}
