/*
 * Models a weekly schedule as zones that hold days, which in turn hold switch points, and gives
 * each level a ShallowCopy and a DeepCopy. ShallowCopy is a MemberwiseClone, so the copy shares
 * its child list with the source and a change to that list shows in both. DeepCopy clones its own
 * level and then rebuilds the child list by calling DeepCopy on each child, which duplicates the
 * whole tree. For example, a zone with 7 days of 3 switch points each yields 1 new zone, 7 new
 * days and 21 new switch points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.DataServices.Facades.Models.Models
{
    public class ScheduleZone
    {
        public ScheduleZone() { }

        public string ZoneName { get; set; }

        public string ZoneId { get; set; }

        public List<ScheduleZoneDay> DailySchedules { get; set; }

        public int ScheduleMinSetPoints { get; set; }

        public int ScheduleMaxSetPoints { get; set; }

        public bool IsProgrammable { get; set; }

        public bool HasSchedule { get; set; }

        public ScheduleZone ShallowCopy()
        {
            return (ScheduleZone)MemberwiseClone();
        }

        public ScheduleZone DeepCopy()
        {
            var other = (ScheduleZone)MemberwiseClone();
            // Select throws ArgumentNullException on a null list, so DailySchedules must be set
            // before DeepCopy is called.
            other.DailySchedules = DailySchedules.Select(x => x.DeepCopy()).ToList();
            return other;
        }
    }

    public class ScheduleZoneSwitchPoint
    {
        public ScheduleZoneSwitchPoint() { }

        public ThermostatMode? HotWaterState { get; set; }

        public decimal? HeatSetpoint { get; set; }

        public decimal? CoolSetpoint { get; set; }

        public TimeSpan TimeOfDay { get; set; }

        public DeviceType DeviceType { get; set; }

        public FanMode? FanMode { get; set; }

        public ScheduleZoneSwitchPoint ShallowCopy()
        {
            return (ScheduleZoneSwitchPoint)MemberwiseClone();
        }

        public ScheduleZoneSwitchPoint DeepCopy()
        {
            // A memberwise clone counts as deep here because the class holds no collections or
            // child schedule objects.
            return ShallowCopy();
        }
    }

    public class ScheduleZoneDay
    {
        public ScheduleZoneDay() { }

        public DayOfWeek DayOfWeek { get; set; }

        public List<ScheduleZoneSwitchPoint> SwitchPoints { get; set; }

        public ScheduleZoneDay ShallowCopy()
        {
            return (ScheduleZoneDay)MemberwiseClone();
        }

        public ScheduleZoneDay DeepCopy()
        {
            var other = (ScheduleZoneDay)MemberwiseClone();
            // SwitchPoints must be non-null, for the same reason as DailySchedules in
            // ScheduleZone.DeepCopy.
            other.SwitchPoints = SwitchPoints.Select(x => x.DeepCopy()).ToList();
            return other;
        }
    }

}
