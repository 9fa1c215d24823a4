/*
 * Response counterpart of TestingRequest: plain members, members marked with
 * MaximalSupportedVersion at 10.10.10 and 1.10.0, an enum value and a list of enum values.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Testing.Enums;

namespace RenleTec.WebApi.Models.EMEA.Testing.Response
{
    [RequiredRolesEMEA("EMEAVersioningTesting")]
    public class TestingResponse
    {
        public string StandartPartOfResponse { get; set; }
        [MaximalSupportedVersion("10.10.10")]
        public int? WillBePhasedOut { get; set; }
        [MaximalSupportedVersion("1.10.0")]
        public decimal? PhasedOutPartOfResponse { get; set; }
        public decimal? NewValue { get; set; }
        /// <summary>
        /// Non-nullable here, while the request's TestingEnumValue is nullable.
        /// </summary>
        public TestingEnum TestingEnumValue { get; set; }
        public List<TestingEnum> TestCollection { get; set; }
    }
}
