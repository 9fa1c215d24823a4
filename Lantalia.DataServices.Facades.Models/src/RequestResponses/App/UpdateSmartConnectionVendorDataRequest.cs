/*
 * Authorised request carrying location entries, each pairing a location id with a security
 * username and its smart connection settings.
 */
using System.Collections.Generic;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class UpdateSmartConnectionVendorDataRequest : AuthorisationTokenBase
    {
        public List<VendorDataLocation> Locations { get; set; }
    }
}
