/*
 * Returns the string id of one newly created record.
 */
namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
    public class RecordCreatedResponse
    {
        public string Id { get; set; }
    }
}
