/*
 * One zone inside SystemDetailsViewModel. It holds identity, type, name, set-point limits and
 * current values as display strings, an integer InstanceId, history points keyed by string, and
 * the zone's own faults.
 */
using System;
using System.Collections.Generic;

namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class SystemDetailsZoneItemModel
    {
        public SystemDetailsZoneItemModel()
        {

        }

        public String Id { get; set; }

        public String ModelType { get; set; }

        public String ZoneType { get; set; }

        public String Name { get; set; }

        public String MinSetPoint { get; set; }

        public String MaxSetPoint { get; set; }

        public String SetUntil { get; set; }

        public int InstanceId { get; set; }

        public String CurrentSetPoint { get; set; }

        public String CurrentTemperature { get; set; }

        public string HistoricalDataStartDate { get; set; }

        public string HistoricalDataEndDate { get; set; }

        /// <summary>
        /// Each key carries both a set-point and a current-temperature value through
        /// ZoneHistoricalDataPoint, so the two series share their keys.
        /// </summary>
        public List<KeyValuePair<string, ZoneHistoricalDataPoint>> HistoricalData { get; set; }

        public IEnumerable<FaultModel> Faults { get; set; }
    }
}
