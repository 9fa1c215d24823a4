/*
 * Carries the EULA version being accepted; it is nullable, so a missing version stays null rather
 * than zero.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class AcceptEulaRequest
    {
        public AcceptEulaRequest()
        {
        }
        
        /// <summary>
        /// Eula version.
        /// </summary>
        
        public long? EulaVersion { get; set; }
    }
}
