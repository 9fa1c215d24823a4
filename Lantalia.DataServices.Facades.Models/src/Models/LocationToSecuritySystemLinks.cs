/*
 * Wraps a list of location entries, each pairing a location id with a security username and its
 * smart connection settings.
 */
using System.Collections.Generic;

namespace Lantalia.DataServices.Facades.Models.Models
{
    public class LocationToSecuritySystemLinks
    {
        public List<VendorDataLocation> Locations { get; set; }
    }
}
