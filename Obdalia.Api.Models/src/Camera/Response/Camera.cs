/*
 * Describes camera data in three shapes: Cameras lists Device entries whose attributes are wrapped
 * in an AttributeList object; LatestSetId is a bare code and message; Pictures groups Picture
 * items into PictureSet entries. Attribute and Device here are distinct from same-named types in
 * other response namespaces.
 */
using System;
using System.Collections.Generic;

namespace Obdalia.Api.Models.Camera.Response
{
    public class Cameras
    {
        public List<Device> Device { get; set; }
    }

    /// <summary>
    /// Declared in this namespace, so unqualified uses here resolve to it rather than to
    /// System.Attribute.
    /// </summary>
    public class Attribute
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    public class AttributeList
    {
        public List<Attribute> Attributes { get; set; }
    }

    public class Device
    {
        public string reftech { get; set; }

        public string Comname { get; set; }

        public string ComNameKey { get; set; }

        public object Scenarios { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// An extra wrapper object, so in the payload the attribute list sits one level deeper than
        /// a plain list.
        /// </summary>
        public AttributeList Attributes { get; set; }
    }

    public class LatestSetId 
    {
        public string Message { get; set; }
        public int Code { get; set; }
    }

    public class Pictures
    {
        public List<PictureSet> PictureSet { get; set; }
    }

    public class Picture
    {
        public string Source { get; set; }

        public int Id { get; set; }

        public bool IsShotDateUsed { get; set; }

        public int Size { get; set; }

        /// <summary>
        /// ShotDate stays a string and Timestamp an int; nothing here converts one into the other.
        /// </summary>
        public string ShotDate { get; set; }

        public string FriendlyName { get; set; }

        public int Timestamp { get; set; }

        public string Name { get; set; }

        public int RequestId { get; set; }
    }

    public class PictureSet
    {
        public int SetId { get; set; }

        public string Label { get; set; }

        public int PirIndex { get; set; }

        public List<Picture> Picture { get; set; }

        public string ShotDate { get; set; }
    }
}
