/*
 * One time zone: key, name, deviation and property key as strings, an integer panel key and a date
 * format.
 */
using System;
using Newtonsoft.Json;

namespace Obdalia.Api.Models.TimeZone.Response
{
    public class TimeZone
    {

        public string ZoneKey { get; set; }

        public string ZoneName { get; set; }

        public string Deviation { get; set; }

        public string ZonePropertyKey { get; set; }

        public int PanelKey { get; set; }

        public string DateFormat { get; set; }
    }
}
