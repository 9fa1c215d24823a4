/*
 * Models several panel replies. PanelConfigMessage nests Message, then Devices, then Device, whose
 * Services hold lists of the Param enum and whose Type holds TcType values, so those fields are
 * typed against the enums rather than kept as text. InitMessage and PanelDevices pin lowercase
 * JSON names with JsonProperty, while the rest keep their property names. PanelLogs carries log
 * lines with a LastLogId, and PanelStatus nests a PanelId with connection status, event id and a
 * busy flag.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Obdalia.Api.Models.Panel.Enum;

namespace Obdalia.Api.Models.Panel.Response
{
    public class PanelConfigMessage
    {
        public List<Message> Messages { get; set; }
    }

    public class Service
    {
        public string Name { get; set; }

        public List<Param> Param { get; set; }

        /// <summary>
        /// Property and Meta are untyped objects, kept in whatever form the deserializer builds.
        /// </summary>
        public object Property { get; set; }

        public object Meta { get; set; }
    }

    /// <summary>
    /// Same shape as the Attribute types in the camera and install namespaces but a separate type,
    /// so code importing more than one namespace must qualify it.
    /// </summary>
    public class Attribute
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    public class Device
    {
        public string Reftech { get; set; }

        public string Comname { get; set; }

        public string Serial { get; set; }

        public string Firmware { get; set; }

        public int State { get; set; }

        public List<Service> Services { get; set; }

        public List<Attribute> Attributes { get; set; }

        public string ComNameKey { get; set; }

        public int Id { get; set; }

        public List<TcType> Type { get; set; }
    }

    public class Devices
    {
        public List<Device> Device { get; set; }
    }

    public class Message
    {
        public int Type { get; set; }

        public int SubType { get; set; }

        public string MessageString { get; set; }

        public Devices Devices { get; set; }
    }

    public class InitMessage
    {
        [JsonProperty(PropertyName = "code")]
        public int Code { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
    }

    public class PanelDevices
    {
        /// <summary>
        /// The payload key is the singular "device", mapped onto the plural Devices property.
        /// </summary>
        [JsonProperty(PropertyName = "device")]
        public List<Device> Devices { get; set; }
    }

    public class PanelLogs
    {
        public List<LogDataList> LogDataList { get; set; }

        public object LogList { get; set; }

        public int LastLogId { get; set; }
    }

    public class LogDataList
    {
        public int LogId { get; set; }
        public string LogMessage { get; set; }
        public string LogTime { get; set; }
        public string IconName { get; set; }
        /// <summary>
        /// LogTime and PictureLinkId are plain strings, passed through without parsing.
        /// </summary>
        public string PictureLinkId { get; set; }
    }

    public class PanelStatus
    {
        public int id { get; set; }

        public PanelId panelId { get; set; }

        public int statusCode { get; set; }

        public int errorCode { get; set; }

        public string messageKey { get; set; }

        public string param { get; set; }
    }

    public class PanelId
    {
        public int id { get; set; }

        public int park { get; set; }

        public string code { get; set; }

        public int connectStatus { get; set; }

        /// <summary>
        /// istState is text while connectStatus is an int; busy is a separate flag.
        /// </summary>
        public string istState { get; set; }

        public int eventId { get; set; }

        public bool busy { get; set; }
    }

    public class PanelConnection
    {
        public int id { get; set; }

        public string message { get; set; }

    }
}
