/*
 * Carries the values of one tapped schedule table cell to MvvmCross messenger subscribers: the
 * heat and cool set points, the fan mode, the time and an index.
 */
using System;
using MvvmCross.Plugins.Messenger;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Messages
{
    public class NaScheduleTableCellClickedMessage : MvxMessage

    {
        /// <summary>
        /// Heat, cool and fan mode may be null, while time and index always hold a value; the
        /// sender goes to MvxMessage as the publisher.
        /// </summary>
        public NaScheduleTableCellClickedMessage(object sender,
                                                 double? heatTemperature,
                                                 double? coolTemperature,
                                                 FanMode? fanMode,
                                                 DateTime time,
                                                 int index)
            : base(sender)
        {
            SetPointHeatTemperature = heatTemperature;
            SetPointCoolTemperature = coolTemperature;
            SetFanMode = fanMode;
            SetPointTime = time;
            Index = index;
        }

        public double? SetPointHeatTemperature { get; set; }

        public double? SetPointCoolTemperature { get; set; }

        public FanMode? SetFanMode { get; set; }

        public DateTime SetPointTime { get; set; }

        public int Index { get; set; }
    }
}
