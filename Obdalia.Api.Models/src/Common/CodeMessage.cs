/*
 * A generic pair of an integer result code and a message.
 */
namespace Obdalia.Api.Models.Common
{
    public class CodeMessage
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }
}
