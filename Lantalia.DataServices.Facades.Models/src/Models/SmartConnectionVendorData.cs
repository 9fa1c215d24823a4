using System.Collections.Generic;

namespace Lantalia.DataServices.Facades.Models.Models
{
    /// <summary>
    /// Key is an authentication value and must not be logged or shown.
    /// </summary>
    public class SmartConnectionVendorData
    {
        /// <summary>
        /// Id of the logon user
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Prefix of the username in the security system.
        /// LANTALIA related devices are all start with "LYNUXDEV" 
        /// For custom user it is his own username + "DEV"
        /// </summary>
        public string VendorPrefix { get; set; }

        /// <summary>
        /// Authentication key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The locations of the users which has security system linked
        /// </summary>
        public List<VendorDataLocation> Locations { get; set; } 
    }

    public class VendorDataLocation
    {
        /// <summary>
        /// Location Id of the LANTALIA system
        /// </summary>
        public string LocationId { get; set; }

        /// <summary>
        /// Username of the security system
        /// </summary>
        public string SecurityUsername { get; set; }

        /// <summary>
        /// Settings of smart connections in this location
        /// </summary>
        public SmartConnectionConfig Config { get; set; } 
    }

    /// <summary>
    /// Each dictionary holds one key value pair, not a full map of connections.
    /// </summary>
    public class SmartConnectionConfig
    {
        /// <summary>
        /// Whether the tooltip has been seen by the user
        /// </summary>
        public bool SeenSmartConnectionInfo { get; set; }

        /// <summary>
        /// A list of smart connections for this location
        /// It is a list of key value pairs, key value pair is represented by a dictionary
        /// e.g. Key - Site Ref, Value - LYNUXDEV98765_heating
        /// </summary>
        public List<Dictionary<string, string>> SmartConnections { get; set; }
    }
}
