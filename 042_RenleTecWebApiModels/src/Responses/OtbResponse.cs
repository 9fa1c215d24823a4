/*
 * Three response shapes. OtbCreateResponse returns the new OneTouchButtonId with the list of comm
 * task ids. OtbResponse mirrors the request's nullable values and adds its own id and a location
 * id. TimeTriggerResponse uses non-nullable Type and TimeOfDay, unlike the request.
 */
using System;
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Responses
{
    public class OtbCreateResponse
    {
        public int OneTouchButtonId { get; set; }
        
        public List<int> CommTaskIDs { get; set; }
    }
    
    public class OtbResponse
    {
        public int OneTouchButtonID { get; set; }

        public int LocationID { get; set; }

        public List<int> DeviceIDs { get; set; }

        public decimal? HeatSetpoint { get; set; }

        public decimal? CoolSetpoint { get; set; }

        public byte? HumidifierSetpoint { get; set; }

        public byte? DehumidifierSetpoint { get; set; }

        public FanMode? FanMode { get; set; }

        public decimal? HomeHeatOffset { get; set; }

        public decimal? HomeCoolOffset { get; set; }

        public decimal? AwayHeat { get; set; }

        public decimal? AwayCool { get; set; }
        
        /// <summary>
        /// Each trigger's bare DayOfWeek resolves to the Responses namespace type, because types in
        /// the enclosing namespace are found before the System import.
        /// </summary>
        public List<TimeTriggerResponse> TimeTriggers { get; set; }
    }
    
    public class TimeTriggerResponse
    {
        public RecurrencesType Type { get; set; }

        public TimeSpan TimeOfDay { get; set; }

        public List<DayOfWeek> DaysOfWeek { get; set; }
    }  
}
