/*
 * Response holding three SecurityQuestions values, one per slot. Any slot that is not set keeps
 * that type's default value.
 */
namespace RenleTec.WebApi.Models.Responses
{
    public class SecurityQuestionsResponse
    {
        public SecurityQuestions SecurityQuestion1 { get; set; }


        public SecurityQuestions SecurityQuestion2 { get; set; }


        public SecurityQuestions SecurityQuestion3 { get; set; }
    }
}
