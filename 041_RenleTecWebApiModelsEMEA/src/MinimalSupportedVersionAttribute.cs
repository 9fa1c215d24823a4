/*
 * Attribute for a field or property that records the lowest supported version, parsed from a
 * string, and a flag saying whether the field is required.
 */
using System;

namespace RenleTec.WebApi.Models.EMEA
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public class MinimalSupportedVersionAttribute : Attribute
    {
        public Version Version { get; private set; }
        public bool IsFieldRequired { get; set; }
        /// <summary>
        /// Version 0.0 is at or below every Version, so an attribute built without a string sets no
        /// lower bound.
        /// </summary>
        public static Version DefaultVersion = new Version(0, 0);
        /// <summary>
        /// A string in the format the constructor parses; passing it yields Version 1.14.0, since
        /// "00" parses as 0.
        /// </summary>
        public const string BettyRelease = "1.14.00";

        public MinimalSupportedVersionAttribute(string version = null)
        {
            Version = version == null ? DefaultVersion : Version.Parse(version);
        }
    }
}
