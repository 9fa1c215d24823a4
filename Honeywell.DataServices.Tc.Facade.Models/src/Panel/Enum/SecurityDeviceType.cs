/*
 * Lists the kinds of security device, numbered from 0 in declaration order, with three aliases at
 * the end that reuse existing values.
 */
using System;

namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Enum
{
    public enum SecurityDeviceType
    {
        /// <summary>
        /// Camera is 0, so an unset SecurityDeviceType reads as Camera, not Unknown, which is 18.
        /// </summary>
        Camera,
        Co,
        DoorLock,
        LeakDetection,
        SmokeSensor,
        DoorSensor,
        MotionSensor,
        GlassBreak,
        Keypad,
        Siren,
        ShockSensor,
        SmartPlug,
        Keyfob,
        Tag,
        Panel,
        DoorContact,
        Sim,
        Site,
        Unknown,
        PowerPack,
        Sucre,

        // Members the facades and the app use by these names.
        BasicSiren,
        DoorReedAuxContact,
        DoorReedContact1,
        DoorReedContact2,
        ExternalSiren,
        FireSensor,
        GasSensor,
        GlassBreakSensor,
        PPack,
        PanicAlarm,
        PeripheralSensor,
        RemoteControl,
        Repeater,
        Sensor,
        Shk,
        SimCardV1,
        SirenStrobe,
        SmartCare,
        TemperatureFloodSensor,
        TemperatureSensor,
        /// <summary>
        /// KeyFob, KeyPad and GlassbreakSensor share the values 12, 8 and 28 with Keyfob, Keypad
        /// and GlassBreakSensor, so turning such a value into text may give either name; inserting
        /// a member higher up shifts every later number.
        /// </summary>
        KeyFob = Keyfob,
        KeyPad = Keypad,
        GlassbreakSensor = GlassBreakSensor
    }
}
