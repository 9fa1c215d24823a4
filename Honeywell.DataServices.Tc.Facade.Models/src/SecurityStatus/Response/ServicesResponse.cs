/*
 * Lists service names as plain strings.
 */
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response
{
    public class ServicesResponse
    {
        public List<string> Service { get; set; }
    }
}
