/*
 * Response carrying the integer ids of several created records, as a list.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Responses
{
    public class RecordsCreatedResponse
    {
        public List<int> Ids { get; set; }
    }
}
