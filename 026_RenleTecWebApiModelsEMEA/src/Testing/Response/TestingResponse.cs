/*
 * Response counterpart of the testing request, marked with the same role attribute and with
 * version limits on two properties.
 */
using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common;
using RenleTec.WebApi.Models.EMEA.Testing.Enums;

namespace RenleTec.WebApi.Models.EMEA.Testing.Response
{
    [RequiredRolesEMEA("EMEAVersioningTesting")]
    public class TestingResponse
    {
        public TestingResponse()
        {

        }
       
        public String StandartPartOfResponse { get; set; }

        [MaximalSupportedVersion("10.10.10")]
        public int? WillBePhasedOut { get; set; }

        [MaximalSupportedVersion("1.10.0")]
        public decimal? PhasedOutPartOfResponse { get; set; }

        public decimal? NewValue { get; set; }

        public TestingEnum TestingEnumValue { get; set; }

        /// <summary>
        /// Collection of the same enum as TestingEnumValue, which here is non-nullable, unlike in
        /// the request.
        /// </summary>
        public List<TestingEnum> TestCollection { get; set;}
    }
}
