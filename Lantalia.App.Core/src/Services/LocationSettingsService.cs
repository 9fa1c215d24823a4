/*
 * Holds one location's settings in memory as settable properties, filled and read by other code
 * through ILocationSettings and IPersistentSettings. The stored values feed a few read-only
 * capability checks: the system-mode checks scan SystemModesConfiguration, and the fan-schedule
 * check combines HeatingSystemType with AllowedFanModes.
 */
using Lantalia.App.Core.Config;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using System.Collections.Generic;
using System.Linq;

namespace Lantalia.App.Core.Services
{
    public class LocationSettingsService : ILocationSettings, IPersistentSettings
    {
        public LocationSettingsService()
        {
        }

        public string LocationCity { get; set; }

        public string LocationCountry { get; set; }

        public string CurrentLocationID { get; set; }

        public int TimeOffsetMinutes { get; set; }

        public bool UsingDayLightSaving { get; set; }

        public bool IsPollingEnabled { get; set; }

        public int ZoneCount { get; set; }

        public bool IsLocationOwner { get; set; }

        public HeatingSystemType HeatingSystemType { get; set; }

        public LocationViewType LocationViewType { get; set; }

        /// <summary>
        /// HasAutoSystemMode, HasCoolSystemMode and HasHeatSystemMode read this list, so it must be
        /// assigned before any of them is read; while it is null, Where throws
        /// ArgumentNullException.
        /// </summary>
        public List<SystemModeConfiguration> SystemModesConfiguration { get; set; }

        public List<FanMode> AllowedFanModes { get; set; }

        public string SystemDeviceId { get; set; }

        public string LocationName { get; set; }

        public bool HasGateways { get; set; }

        public TypeOfBuilding LocationType { get; set; }

        public bool IsPresenting { get; set; }

        public QuickActionType SystemModeStatus { get; set; }

        public FanMode FanModeStatus { get; set; }

        public bool HasTempControlSystem { get; set; }

        public bool HasZones { get; set; }

        public bool HasSecuritySystem { get; set; }

        public string SecuritySystemId { get; set; }

        public List<VendorDataLocation> AllLocationsVendorData { get; set; }

        public List<Dictionary<string, string>> SmartConnections { get; set; }

        public bool HasSeenSmartConnectionScreen { get; set; }

        public bool HasPartialArmMode { get; set; }

        public bool HasPartialArmModeBeenSet { get; set; }

        public void Save()
        {
        }

        public void EnsureLoaded()
        {
        }

        public bool HasAutoSystemMode
        {
            get
            {
                // SingleOrDefault yields null when no entry matches and throws
                // InvalidOperationException when two or more entries have the same mode. For
                // example, a list holding Heat and Cool gives null here, so the result is false.
                return SystemModesConfiguration.Where(x => x.SystemMode == QuickActionType.AutoChange).SingleOrDefault() != null;
            }
        }

        public bool HasCoolSystemMode
        {
            get
            {
                // Same rule as the auto check: one Cool entry gives true, none gives false, and
                // duplicates throw.
                return SystemModesConfiguration.Where(x => x.SystemMode == QuickActionType.Cool).SingleOrDefault() != null;
            }
        }

        public bool HasHeatSystemMode
        {
            get
            {
                // One Heat entry gives true, none gives false, and duplicate Heat entries throw.
                return SystemModesConfiguration.Where(x => x.SystemMode == QuickActionType.Heat).SingleOrDefault() != null;
            }
        }

        public bool CanScheduleFanMode
        {
            get
            {
                // An empty AllowedFanModes list still counts as allowed here, because only null is
                // excluded. Any system type other than EvoHome gives false whatever the list
                // holds.
                return HeatingSystemType == HeatingSystemType.EvoHome && AllowedFanModes != null;
            }
        }
    }
}
