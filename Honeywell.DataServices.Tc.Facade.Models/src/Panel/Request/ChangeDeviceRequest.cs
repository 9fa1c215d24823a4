/*
 * Asks to change a device, identified by serial number, through a named Service, with its settings
 * given as KeyValue pairs.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;
using Honeywell.DataServices.Tc.Facade.Models.Models;
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Request
{
    public class ChangeDeviceRequest: AuthorisationRequestBase
    {
        public string Service { get; set; }
        public string SerialNumber { get; set; }
        
        /// <summary>
        /// KeyValues is a list, so keys may repeat and their order is kept.
        /// </summary>
        public List<KeyValue> KeyValues { get; set; }
    } 
}
