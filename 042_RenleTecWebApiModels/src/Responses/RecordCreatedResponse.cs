/*
 * Response carrying the integer ID of one created record.
 */
namespace RenleTec.WebApi.Models.Responses
{
    public class RecordCreatedResponse
    {
        public int ID { get; set; }
    }
}
