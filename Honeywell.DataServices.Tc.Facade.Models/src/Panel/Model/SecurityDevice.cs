/*
 * Describes one security device: its SecurityDeviceType, serial number and label, flags for
 * whether it can be edited, removed or made partial, and free-form name-value attributes.
 */
using Honeywell.DataServices.Tc.Facade.Models.Panel.Enum;
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Model
{
    public class SecurityDevice
    {
        public int Id { get; set; }
        public string Label { get; set; }
        public SecurityDeviceType Type { get; set; }
        public string SerialNumber { get; set; }
        public string RefTech { get; set; }
        public bool IsLabelEditable { get; set; }
        public bool IsRemovable { get; set; }
        public bool IsPartiable { get; set; }
        /// <summary>
        /// IsPartiable and IsPartial are independent booleans; nothing here stops IsPartial being
        /// true while IsPartiable is false.
        /// </summary>
        public bool IsPartial { get; set; }

        /// <summary>
        /// Attributes is a list of name-value pairs, so a name may repeat.
        /// </summary>
        public List<SecurityDeviceAttribute> Attributes { get; set; }

        public string Comname { get; set; }
    }

    public class SecurityDeviceAttribute
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
