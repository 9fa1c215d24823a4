/*
 * Nested fault shape: the response holds a Fault, which carries a message and a Detail.
 */
namespace Honeywell.DataServices.Common.Facades.Models
{
    public class FaultResponse
    {
        public Fault Fault { get; set; }
    }

    public class Detail
    {
        /// <summary>
        /// A plain string here, unlike the typed Code in ErrorResponse.
        /// </summary>
        public string ErrorCode { get; set; }
    }

    public class Fault
    {
        public string FaultString { get; set; }
        public Detail Detail { get; set; }
    }
}
