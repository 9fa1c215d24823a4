using System;
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    /// <summary>
    /// One accepted EULA version and when it was accepted.
    /// </summary>
    public class EulaResponse
    {
        public EulaResponse()
        {
        }
                
        /// <summary>
        /// Eula version.
        /// </summary>        
        public long EulaVersion { get; set; }
                
        /// <summary>
        /// Date when Eula was accepted.
        /// </summary>
        public DateTime AcceptanceDate { get; set; }
    }
}
