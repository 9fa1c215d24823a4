/*
 * Request model marked with RequiredRolesEMEA and the role string it names, whose members carry
 * MaximalSupportedVersion attributes at different versions, some with the required flag.
 */
using RenleTec.WebApi.Models.EMEA.Testing.Enums;

namespace RenleTec.WebApi.Models.EMEA.Testing.Requests
{
    [RequiredRolesEMEA("EMEAVersioningTesting")]
    public class TestingRequest
    {
        public decimal? NewValue { get; set; }
        /// <summary>
        /// "10.10.10" parses to Version 10.10.10; members with no attribute state no upper bound.
        /// </summary>
        [MaximalSupportedVersion("10.10.10")]
        public int? WillBePhasedOut { get; set; }
        public decimal? RequiedValue { get; set; }
        public string StandartPartOfRequest { get; set; }

        [MaximalSupportedVersion("1.10.0")]
        public string PhasedOutPartOfRequest { get; set; }

        /// <summary>
        /// IsFieldRequired = true joins the 1.10.0 upper bound with a required flag, set on both a
        /// string member and an int? member.
        /// </summary>
        [MaximalSupportedVersion("1.10.0", IsFieldRequired = true)]
        public string RequiredPhasedOutPartOfRequestString { get; set; }

        [MaximalSupportedVersion("1.10.0", IsFieldRequired = true)]
        public int? RequiredPhasedOutPartOfRequest { get; set; }

        public TestingEnum? TestingEnumValue { get; set; }
    }
}
