namespace RenleTec.WebApi.Models.Requests
{
    public class SessionRequest
    {
        /// <summary>
        /// The value is the user's username
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// The value is the user's password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// The value is the Application with which the user is logging in
        /// </summary>
        public string ApplicationId { get; set; }
    }
}
