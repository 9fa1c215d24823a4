/*
 * Holds one location's display and status data: address and time-zone fields, feature flags,
 * zones, fan and system modes, faults and alert counts. It has no behaviour, and the empty
 * constructor sets nothing, so every list and object property starts null until assigned.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.DataServices.Facades.Models.Models
{
    public class LocationItemModel
    {
        public LocationItemModel()
        {
        }

        public string Name { get; set; }
        public string Id { get; set; }
        public string SystemDeviceId { get; set; }
        public int TimeOffset { get; set; }
        public bool HasGateways { get; set; }
        public bool HasTempControlSystem { get; set; }
        public bool HasZones { get; set; }
        public bool IsDefault { get; set; }
        public HeatingSystemType HeatingSystemType { get; set; }
        public List<ZoneItemModel> Zones { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Country and CountryId are separate strings, and nothing here keeps them consistent.
        /// </summary>
        public string Country { get; set; }
        public string CountryId { get; set; }
        public string Postcode { get; set; }
        public string StreetAddress { get; set; }
        public string OwnerName { get; set; }
        public TypeOfBuilding Type { get; set; }
        public string TimeZoneId { get; set; }
        public string TimeZoneDisplayName { get; set; }
        public bool Current { get; set; }
        public bool IsOwner { get; set; }
        public QuickActionModel QuickActionStatus { get; set; }
        public bool IsChecked { get; set; }
        public List<SystemModeConfiguration> SystemModesConfiguration { get; set; }
        public List<FanMode> FanModeStatus { get; set; }
        public LocationViewType LocationViewType { get; set; }
        /// <summary>
        /// SupportsDaylightSaving and UseDaylightSavingSwitch are set independently; this class
        /// derives neither from the other.
        /// </summary>
        public bool SupportsDaylightSaving { get; set; }
        public List<ActiveFault> AllActiveFaults { get; set; }
        /// <summary>
        /// AlertCount is stored, not computed from AllActiveFaults, so the two can differ if only
        /// one is updated.
        /// </summary>
        public int AlertCount { get; set; }
        public bool HasCommLostSystemOrGatewayAlert { get; set; }
        public bool HasSecuritySystem { get; set; }
        public string SecuritySystemId { get; set; }
        public bool UseDaylightSavingSwitch { get; set; }
    }
}
