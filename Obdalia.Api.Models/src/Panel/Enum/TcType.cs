/*
 * Device types with implicit values counting up from Unknown at 0, so inserting or reordering
 * members shifts every later number.
 */
using System;
using Obdalia.Api.Models.Panel;

namespace Obdalia.Api.Models.Panel.Enum
{
    public enum TcType
    {
        Unknown,
        Panel,
        PowerPack,
        Accessory,
        Site,
        SIM,
        Peripheral,
        Actuator,
        Siren,
        Keypad,
        PictureActuator,
        Sensor,
        SmokeSensor,
        Keyfob,
        Tag,
        MotionSensor
    }
}
