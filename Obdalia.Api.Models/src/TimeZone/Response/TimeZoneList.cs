/*
 * Lists time zones under the JSON key "TimeZone" and names a default zone as a string.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Obdalia.Api.Models.TimeZone.Response
{
    public class TimeZoneList
    {
        public string DefaultTimeZone { get; set; }

        [JsonProperty(PropertyName = "TimeZone")]
        public List<TimeZone> TimeZones { get; set; }
    }
}
