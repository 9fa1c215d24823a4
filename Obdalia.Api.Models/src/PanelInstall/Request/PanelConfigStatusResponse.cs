/*
 * Mirrors the panel config message shape with lowercase property names and IList fields, but keeps
 * device types and service parameters as plain strings instead of the TcType and Param enums, so
 * values outside those enums are carried as text. Devices, Device, Attribute and Service here are
 * separate from the same-named types in the panel response namespace, so code importing both must
 * qualify them.
 */
using System;
using System.Collections.Generic;

namespace Obdalia.Api.Models.PanelInstall.Request
{
    public class PanelConfigStatusResponse
    {
        public List<PanelConfigStatusMessage> messages { get; set; }
    }

    public class PanelConfigStatusMessage
    {
        public int type { get; set; }

        public int subType { get; set; }

        public string message { get; set; }

        public Devices devices { get; set; }
    }

    public class Devices
    {
        public IList<Device> device { get; set; }
    }

    public class Device
    {
        public string reftech { get; set; }

        public string comname { get; set; }

        public string serial { get; set; }

        public string firmware { get; set; }

        public int state { get; set; }

        public IList<string> type { get; set; }

        public IList<Service> services { get; set; }

        public IList<Attribute> attributes { get; set; }

        public string comNameKey { get; set; }

        public int id { get; set; }
    }

    public class Attribute
    {
        public string name { get; set; }

        public string value { get; set; }
    }

    public class Service
    {
        public string name { get; set; }

        public IList<string> param { get; set; }

        public object property { get; set; }

        public object meta { get; set; }
    }
}
