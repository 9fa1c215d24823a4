/*
 * Location details for the app: name and postal address with Country and TypeOfBuilding enums, the
 * gateway MAC, the current time zone with the list of time-zone choices, and whether
 * daylight-saving switching is used.
 */
using System;
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class LocationInfoResponse
    {
        public LocationInfoResponse() { }

        public String LocationName { get; set; }
        public String StreetAddress { get; set; }
        public String City { get; set; }
        public Country Country { get; set; }
        public String PostCode { get; set; }
        public String GatewayMac { get; set; }
        public TypeOfBuilding LocationType { get; set; }
        public TimeZoneItemModel CurrentTimeZoneItem { get; set; }
        public List<TimeZoneItemModel> TimeZoneItems { get; set; }
        public bool UseDaylightSaveSwitching { get; set; }

    }
}
