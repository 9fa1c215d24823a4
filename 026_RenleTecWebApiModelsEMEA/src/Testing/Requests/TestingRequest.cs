/*
 * Request that exercises versioned fields: the class is marked with a RequiredRolesEMEA role, and
 * several properties carry a maximal supported version.
 */
using System;
using RenleTec.WebApi.Models.EMEA.Common;
using RenleTec.WebApi.Models.EMEA.Testing.Enums;

namespace RenleTec.WebApi.Models.EMEA.Testing.Requests
{
    [RequiredRolesEMEA("EMEAVersioningTesting")]
    public class TestingRequest
    {
        public TestingRequest()
        {
        }
        
        public decimal? NewValue { get; set; }

        /// <summary>
        /// Marked with a higher version than the other limited fields of this request.
        /// </summary>
        [MaximalSupportedVersion("10.10.10")]
        public int? WillBePhasedOut { get; set; }

        public decimal ? RequiedValue { get; set; }

        public String StandartPartOfRequest { get; set; }

        [MaximalSupportedVersion("1.10.0")]
        public String PhasedOutPartOfRequest { get; set; }

        /// <summary>
        /// IsFieldRequired is set only on this field and the next, one a string and one a nullable
        /// int.
        /// </summary>
        [MaximalSupportedVersion("1.10.0", IsFieldRequired = true)]
        public String RequiredPhasedOutPartOfRequestString { get; set; }

        [MaximalSupportedVersion("1.10.0", IsFieldRequired = true)]
        public int? RequiredPhasedOutPartOfRequest { get; set; }

        public TestingEnum? TestingEnumValue { get; set; }

    }
}
