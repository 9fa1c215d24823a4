/*
 * Returns the string ids of several created records, as a list.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
    public class RecordsCreatedResponse
    {
        public List<string> Ids { get; set; }
    }
}
