/*
 * Numbers panel log categories from 0 to 19 without gaps, running from webserver login and logout
 * through alarm, fault and power events to arming and disarming.
 */
using System;

namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Enum
{
    public enum SecurityLogType
    {
        WebserverLogin = 0,
        WebserverLogout = 1,
        Intrusion = 2,
        LifeSafety = 3,
        EquipmentBattery = 4,
        Mains = 5,
        SOS = 6,
        Tamper = 7,
        PictureAvailable = 8,
        Update = 9,
        GPRS = 10,
        CommunicationsFailure = 11,
        SmokeSensor = 12,
        SecurityUnitBattery = 13,
        PeripheralSupervision = 14,
        Technic = 15,
        /// <summary>
        /// The three arming kinds are 16 to 18 and Disarming is 19, so arming events form one
        /// contiguous range.
        /// </summary>
        ArmingTotal = 16,
        ArmingAnnex = 17,
        ArmingPartial = 18,
        Disarming = 19
    }
}
