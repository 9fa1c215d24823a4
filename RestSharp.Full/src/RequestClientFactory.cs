/*
 * Creates a new RestClient-backed RequestClient for each base URL requested.
 */
namespace RestSharp.Full
{
    public class RequestClientFactory : RestSharp.Shim.IRequestClientFactory
    {
        public RestSharp.Shim.IRequestClient Create(string baseUrl)
        {
            return new RequestClient(baseUrl);
        }
    }
}
