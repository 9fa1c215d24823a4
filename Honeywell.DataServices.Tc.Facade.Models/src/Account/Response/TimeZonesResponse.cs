/*
 * Wraps a list of time zones as GenericIdName id-name pairs.
 */
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Account.Response
{
    public class TimeZonesResponse
    {
        public List<GenericIdName> TimeZones { get; set; }
    }
}
