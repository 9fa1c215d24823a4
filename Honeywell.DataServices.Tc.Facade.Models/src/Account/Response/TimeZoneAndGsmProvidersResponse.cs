/*
 * Returns GSM providers and time zones together, both as GenericIdName lists, in one shape that
 * covers GsmProvidersResponse and TimeZonesResponse.
 */
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Account.Response
{
    public class TimeZoneAndGsmProvidersResponse
    {
        public List<GenericIdName> GsmProviders { get; set; }
        public List<GenericIdName> TimeZones { get; set; }
    }
}
