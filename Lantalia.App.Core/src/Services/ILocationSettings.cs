/*
 * Declares the settings of the current location, persisted through IPersistentSettings: its place,
 * name and id, time offset and daylight saving, zone count, heating and view types, system and fan
 * modes, and whether it has zones, gateways, temperature control or a security system. Most
 * members are read-write properties. The four mode flags at the end are get-only.
 */
using Lantalia.App.Core.Config;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using System.Collections.Generic;

namespace Lantalia.App.Core.Services
{
    public interface ILocationSettings : IPersistentSettings
    {
        string LocationCity { get; set; }
        string LocationCountry { get; set; }
        string CurrentLocationID { get; set; }

        int TimeOffsetMinutes { get; set; }
        bool UsingDayLightSaving { get; set; }
        int ZoneCount { get; set; }
        bool IsLocationOwner { get; set; }
        HeatingSystemType HeatingSystemType { get; set; }
        LocationViewType LocationViewType { get; set; }
        /// <summary>
        /// Whole lists are replaced through these setters, since the interface has no members to
        /// add or remove single entries.
        /// </summary>
        List<SystemModeConfiguration> SystemModesConfiguration { get; set; }
        List<FanMode> AllowedFanModes { get; set; }
        string SystemDeviceId { get; set; }
        string LocationName { get; set; }


        bool HasGateways { get; set; }

        TypeOfBuilding LocationType { get; set; }

        bool IsPresenting { get; set; }

        /// <summary>
        /// The system mode status is typed as QuickActionType, not as a separate mode enum.
        /// </summary>
        QuickActionType SystemModeStatus { get; set; }
        FanMode FanModeStatus { get; set; }

        bool HasTempControlSystem { get; set; }
        bool HasZones { get; set; }
        bool HasSecuritySystem { get; set; }
        string SecuritySystemId { get; set; }

        /// <summary>
        /// The security account's vendor data for all locations, and the smart connection rules and
        /// partial arm choice of the current one.
        /// </summary>
        List<VendorDataLocation> AllLocationsVendorData { get; set; }
        List<Dictionary<string, string>> SmartConnections { get; set; }
        bool HasSeenSmartConnectionScreen { get; set; }
        bool HasPartialArmMode { get; set; }
        bool HasPartialArmModeBeenSet { get; set; }

        /// <summary>
        /// These four have only getters, so callers of this interface can read them but not assign
        /// them.
        /// </summary>
        bool HasAutoSystemMode { get; }
        bool HasCoolSystemMode { get; }
        bool HasHeatSystemMode { get; }
        bool CanScheduleFanMode { get; }

    }
}
