/*
 * Request body with one string property, macId, named in lower camel case.
 */
namespace RenleTec.WebApi.Models.Requests
{
    public class GatewayFilterMessagesRequest
	{
		public string macId { get; set; }
	}
}
