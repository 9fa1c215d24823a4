/*
 * Wraps a list of GSM providers, each with an id, a name, an APN, login and password strings, and
 * integer used and park values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obdalia.Api.Models.Account.Response
{
    public class GsmProviders 
    {
        public List<GsmProvider> gsmProviders { get; set; }
    }

    public class GsmProvider 
    {
        public int id { get; set; }

        public string name { get; set; }

        public string apn { get; set; }

        public string login { get; set; }

        public string password { get; set; }

        public int used { get; set; }

        public int park { get; set; }
    }
}
