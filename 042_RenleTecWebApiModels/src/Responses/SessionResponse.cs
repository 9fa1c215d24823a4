/*
 * Response holding a session id string, the user's account info and a nullable flag for latest
 * EULA acceptance.
 */
namespace RenleTec.WebApi.Models.Responses
{
    public class SessionResponse
    {
        public string SessionId { get; set; }
        
        public UserAccountResponse UserInfo { get; set; }

        public bool? LatestEulaAccepted { get; set; }
    }
}
