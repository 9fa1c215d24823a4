/*
 * Attribute for a field or property that records the highest supported version, parsed from a
 * string, and a flag saying whether the field is required.
 */
using System;

namespace RenleTec.WebApi.Models.EMEA
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public class MaximalSupportedVersionAttribute : Attribute
    {
        public Version Version { get; private set; }
        public bool IsFieldRequired { get; set; }
        /// <summary>
        /// Used when no version string is given; 9999.9999.9999.9999 lies above any version whose
        /// parts are all smaller.
        /// </summary>
        public static Version DefaultVersion = new Version(9999, 9999, 9999, 9999);

        public MaximalSupportedVersionAttribute(string version = null)
        {
            // Version.Parse needs two to four numeric parts, so "1.10.0" parses while "1" or "1.x"
            // throws.
            Version = version == null ? DefaultVersion : Version.Parse(version);
        }
    }
}
