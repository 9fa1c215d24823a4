/*
 * Carries only the new comment text for an existing friend entry.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class UpdateFriendRequest
    {
        public string Comment { get; set; }
    }
}
