/*
 * Plain data holder for a room's display state: name, id, current and target temperatures,
 * set-point limits, mode, hot water status and text prepared for display. It contains no logic,
 * and every property is a public auto-property.
 */
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.ViewModels
{
    public class RoomViewModelState
    {
        public RoomViewModelState()
        {
            
        }

        public string RoomName { get; set; }

        public double CurrentTemperature { get; set; }

        /// <summary>
        /// The targets are nullable, so a room can have no heat or cool target, while
        /// CurrentTemperature always holds a number.
        /// </summary>
        public double? TargetHeatTemperature { get; set; }

        public double? TargetCoolTemperature { get; set; }

        public string ActiveUtil { get; set; }

        public string RoomId { get; set; }

        public QuickActionType QuickActionType { get; set; }

        public bool IsHotWaterCell { get; set; }

        public DhwStatus HotWaterStatus { get; set; }

        public bool OverrideActive { get; set; }

        public bool HoldTemperaturePermanently { get; set; }

        public string ScheduleStatusText { get; set; }

        /// <summary>
        /// The heat and cool limits are separate plain doubles that stay zero until someone sets
        /// them.
        /// </summary>
        public double MaxHeatPoint { get; set; }

        public double MinHeatPoint { get; set; }

        public double MaxCoolPoint { get; set; }

        public double MinCoolPoint { get; set; }

        public bool IsCollCell { get; set; }

        public bool HasSchedule { get; set; }

        public bool CollHeatingStatus { get; set; }

        public string DesiredTempTextShort { get; set; }

        public string DesiredTempText { get; set; }

        public string GenericTargetTemperatureText { get; set; }

        public bool IsTargetTempDisplayed { get; set; }

        public bool IsAlive { get; set; }

        public bool IsSystemOff { get; set; }
    }
}
