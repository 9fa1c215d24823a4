/*
 * Leak detector status returned to the web layer: identity, water presence, latest readings,
 * active alarms, connection health and device settings. Times such as LastCheckin,
 * DeviceOfflineTime and reading times travel as strings, not DateTime, so callers must parse them
 * in whatever format the producer writes. The settings nest temperature and humidity Limits, each
 * with High and Low thresholds.
 */
using System.Collections.Generic;
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetLeakDetectorResponse : AuthorisationTokenBase
    {
        public string DeviceId { get; set; }

        public string DeviceClass { get; set; }

        public string DeviceType { get; set; }

        public bool WaterPresent { get; set; }

        public CurrentSensorReadings CurrentSensorReadings { get; set; }

        /// <summary>
        /// CurrentAlarms has no initialiser and may be null. Each entry pairs an alarm type string
        /// with a creation time string.
        /// </summary>
        public List<CurrentAlarm> CurrentAlarms { get; set; }

        public string LastCheckin { get; set; }

        public string LastDeviceSettingUpdatedOn { get; set; }

        public int BatteryRemaining { get; set; }

        public bool IsRegistered { get; set; }

        public bool HasDeviceCheckedIn { get; set; }

        public bool IsDeviceOffline { get; set; }

        public string DeviceOfflineTime { get; set; }

        public string FirstFailedAttemptTime { get; set; }

        public int FailedConnectionAttempts { get; set; }

        public int WifiSignalStrength { get; set; }

        public bool IsFirmwareUpdateRequired { get; set; }

        public string Time { get; set; }

        public LeakDetectorDeviceSettings DeviceSettings { get; set; }
    }

    public class CurrentAlarm
    {
        public string Type { get; set; }

        public string Created { get; set; }
    }

    public class LeakDetectorDeviceSettings
    {
        /// <summary>
        /// Temp and Humidity share the Limits shape, and either may be null when not set.
        /// </summary>
        public Limits Temp { get; set; }

        public Limits Humidity { get; set; }

        public string UserDefinedName { get; set; }

        public bool BuzzerMuted { get; set; }

        public int CheckinPeriod { get; set; }

        public int CurrentSensorReadPeriod { get; set; } 
    }

    public class Limits
    {
        public LimitValue High { get; set; }

        public LimitValue Low { get; set; }
    }

    /// <summary>
    /// Wrapping the double in its own object lets a missing threshold be null rather than
    /// indistinguishable from a limit of 0.
    /// </summary>
    public class LimitValue
    {
        public double Limit { get; set; }
    }

    public class CurrentSensorReadings
    {
        public string Time { get; set; }

        public double Temperature { get; set; }

        public double Humidity { get; set; }
    }
}
