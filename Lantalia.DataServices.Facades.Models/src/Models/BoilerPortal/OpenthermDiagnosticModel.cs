/*
 * One reading of an OpenthermDiagnostic: a formatted Value next to the integer RawValue, a
 * timestamp, a validity flag, and history as string key/value pairs bounded by start and end date
 * strings.
 */
using System;
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Enums.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class OpenthermDiagnosticModel
    {
        public OpenthermDiagnosticModel()
        {
            
        }

        /// <summary>
        /// Definition of the diagnostic this reading belongs to, including its unit and position.
        /// </summary>
        public OpenthermDiagnostic OpenthermDiagnostic { get; set; }

        public String Value { get; set; }

        public int RawValue { get; set; }

        public String Timestamp { get; set; }

        public Boolean IsValid { get; set; }

        public string HistoricalDataStartDate { get; set; }

        public string HistoricalDataEndDate { get; set; }

        public List<KeyValuePair<string, string>> HistoricalData { get; set; }
    }
}
