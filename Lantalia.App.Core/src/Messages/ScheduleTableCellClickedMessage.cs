/*
 * Defines a Messenger message for a clicked schedule table cell. It carries that switch point's
 * heat setpoint, time, row index and a hot water flag, all copied from constructor arguments.
 */
namespace Lantalia.App.Core.Messages
{
    using System;
    using Lantalia.App.Core.Enums;
    using MvvmCross.Plugins.Messenger;


    public class ScheduleTableCellClickedMessage : MvxMessage
    {
        public ScheduleTableCellClickedMessage(object sender,
            double? heatTemperature,
            DateTime time,
            int index, bool isHotwater = false)
            : base(sender)
        {
            SetPointHeatTemperature = heatTemperature;
            SetPointTime = time;
            IsHotWater = isHotwater;
            Index = index;
        }
        
        public double? SetPointHeatTemperature { get; set; }

        public DateTime SetPointTime { get; set; }

        /// <summary>
        /// Unlike the other members, IsHotWater is a public field, not a property.
        /// </summary>
        public bool IsHotWater;

        public int Index { get; set; }
    }
}
