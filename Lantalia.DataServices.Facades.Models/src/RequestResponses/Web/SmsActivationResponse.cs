/*
 * Carries only an error message string for an SMS activation outcome.
 */
namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class SmsActivationResponse
    {
        public string ErrorMessage { get; set; }
    }
}
