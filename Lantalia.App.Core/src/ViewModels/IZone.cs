/*
 * Describes one zone's state as view models read and write it: temperatures and their allowed
 * ranges, alert flags, quick action and override settings, and display hints. Every member has
 * both a getter and a setter, so implementers hold mutable state.
 */
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.ViewModels
{
    public interface IZone
    {
        bool IsHotWaterCell { get; set; }

        bool IsCollCell { get; set; }

        bool CollHeatingStatus { get; set; }

        double CurrentTemperature { get; set; }

        string RoomName { get; set; }

        /// <summary>
        /// Nullable, unlike the current temperature and the min and max points, so a zone may have
        /// no heat or cool target at all.
        /// </summary>
        double? TargetHeatTemperature { get; set; }

        double? TargetCoolTemperature { get; set; }

        bool ActiveAlerts { get; set; }

        string GenericTargetTemperatureText { get; set; }

        string RoomId { get; set; }

        QuickActionType QuickActionType { get; set; }

        bool OverrideActive { get; set; }

        bool HoldTemperaturePermanently { get; set; }

        double MinHeatPoint { get; set; }

        double MaxHeatPoint { get; set; }

        double MinCoolPoint { get; set; }

        double MaxCoolPoint { get; set; }

        bool HasBatteryLowAlert { get; set; }

        bool HasSensorFailureAlert { get; set; }

        bool IsAlive { get; set; }

        bool IsTargetTempDisplayed { get; set; }
    }
}
