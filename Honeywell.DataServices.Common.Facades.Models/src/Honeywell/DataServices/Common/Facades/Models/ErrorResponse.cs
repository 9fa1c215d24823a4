/*
 * Error payload that pairs a typed code with a message, session and description.
 */
namespace Honeywell.DataServices.Common.Facades.Models
{
    public class ErrorResponse
    {
        public ErrorCode Code { get; set; }
        public string Message { get; set; }
        public string SessionId { get; set; }
        public string ErrorDescription { get; set; }
    }
}
