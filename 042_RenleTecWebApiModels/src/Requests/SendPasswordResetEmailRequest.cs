namespace RenleTec.WebApi.Models.Requests
{
    public class SendPasswordResetEmailRequest
    {
        public string Email { get; set; }

        public string ApplicationId { get; set; }

        /// <summary>
        /// Which secret question you want answered
        /// </summary>
        public string SecretQuestion { get; set; }

        /// <summary>
        /// The answer to the question
        /// </summary>
        public string Answer { get; set; }
    }
}
