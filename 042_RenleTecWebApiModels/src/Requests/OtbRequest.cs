/*
 * Two request shapes. OtbRequest lists target device ids and a set of values that are all
 * nullable, so a caller sends only the ones it wants. It holds setpoints, fan mode, home offsets
 * and away values, plus a list of TimeTriggerRequest entries. Each entry carries an optional
 * recurrence type, time of day and days.
 */
using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.Responses;

namespace RenleTec.WebApi.Models.Requests
{
    public class OtbRequest
    {
        public List<int> DeviceIDs { get; set; }

        public decimal? HeatSetpoint { get; set; }

        public decimal? CoolSetpoint { get; set; }

        /// <summary>
        /// Humidifier and dehumidifier setpoints are bytes, so only whole values 0 to 255 fit.
        /// </summary>
        public byte? HumidifierSetpoint { get; set; }

        public byte? DehumidifierSetpoint { get; set; }

        public FanMode? FanMode { get; set; }

        public decimal? HomeHeatOffset { get; set; }

        public decimal? HomeCoolOffset { get; set; }

        public decimal? AwayHeat { get; set; }

        public decimal? AwayCool { get; set; }

        public List<TimeTriggerRequest> TimeTriggers { get; set; }
    }
    
    public class TimeTriggerRequest
    {
        public RecurrencesType? Type { get; set; }

        public TimeSpan? TimeOfDay { get; set; }

        /// <summary>
        /// This name is fully qualified because System and the Responses namespace are both
        /// imported here, so a bare DayOfWeek would be ambiguous.
        /// </summary>
        public List<RenleTec.WebApi.Models.Responses.DayOfWeek> DaysOfWeek { get; set; }
    }  
}
