/*
 * One accepted Eula version as a long, with its acceptance date.
 */
using System;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    public class EulaResponse
    {
        public long EulaVersion { get; set; }
        public DateTime AcceptanceDate { get; set; }
    }
}
