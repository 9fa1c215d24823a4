/*
 * Holds two response shapes: one is a flag for a duplicate GSM number, the other is the device
 * inventory split into sensors and peripherals, key fobs and remote controls, and a single SIM
 * device.
 */
namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Response
{
    using System.Collections.Generic;
    using Honeywell.DataServices.Tc.Facade.Models.Panel.Model;

    public class SecurityDevicesInitResponse
    {
        public bool IsDuplicateGsmNumber { get; set; } = false;
    }
    public class SecurityDevicesResponse
    {
        public List<SecurityDevice> SensorsAndPeripheralDevices { get; set; }
        public List<SecurityDevice> KeyFobsAndRemoteControlDevices { get; set; }
        /// <summary>
        /// SimDevice is one object, not a list, and may be null.
        /// </summary>
        public SecurityDevice  SimDevice { get; set; }
    }
}
