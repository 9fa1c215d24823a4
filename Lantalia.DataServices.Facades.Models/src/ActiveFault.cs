/*
 * Holds one fault reported for a device: the fault type, when it happened, the device's type and
 * id, and a name.
 */
namespace Lantalia.DataServices.Facades.Models
{
    using System;
    using Lantalia.DataServices.Facades.Models.Models;

    public class ActiveFault
    {
        public FaultType FaultType { get; set; }

        public DateTime Time { get; set; }

        public DeviceType DeviceType { get; set; }

        public string DeviceId { get; set; }

        public string Name { get; set; }
    }
}
