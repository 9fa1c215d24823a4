/*
 * Holds an Int32 id and a status string.
 */
using System;

namespace Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response
{
    public class SystemStatusAvailableReponse
    {
        public Int32 id { get; set; }
        public string status { get; set; }
    }
}
