/*
 * Wraps a list of GSM providers as GenericIdName id-name pairs.
 */
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Account.Response
{
    public class GsmProvidersResponse
    {
        public List<GenericIdName> GsmProviders { get; set; }
    }
}
