/*
 * One accepted EULA: its version number and the date-time it was accepted.
 */
using System;

namespace RenleTec.WebApi.Models.Responses
{
    public class UserEulaResponse
    {
        public long EulaVersion { get; set; }
        
        public DateTime Accepted { get; set; }
    }
}
