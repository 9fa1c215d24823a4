/*
 * Describes a named device service: the SecurityDeviceParam values it takes, plus two untyped
 * object slots, Property and Meta, whose runtime type callers must check.
 */
using Honeywell.DataServices.Tc.Facade.Models.Panel.Enum;
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Model
{
    public class SecurityDeviceService
    {
        public string Name { get; set; }
        public List<SecurityDeviceParam> Param { get; set; }
        public object Property{ get; set; } 
        public object Meta { get; set; }
    }
}
