/*
 * Request carrying the Eula version a user accepts, as a nullable long.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class AcceptEulaRequest
    {
        public long? EulaVersion { get; set; }
    }
}
