/*
 * A friend entry: id, first and last name, comments, username, and whether the friend is
 * registered.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    public class FriendResponse
    {
        public string FriendId { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Comments { get; set; }
        public string Username { get; set; }
        public bool IsRegistered { get; set; }
    }
}
