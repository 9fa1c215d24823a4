/*
 * Initialize points the inherited Factory and ClientFactory at new instances of this assembly's
 * RequestFactory and RequestClientFactory.
 */
using RestSharp.Shim;

namespace RestSharp.Full
{
    public class RestSharpSingleton : RestSharpSingletonBase
    {
        public RestSharpSingleton(IRequestClientFactory clientFactory, IRequestFactory requestFactory) : base(clientFactory, requestFactory)
        {
        }

        public void Initialize()
        {
            Factory = new RequestFactory();
            ClientFactory = new RequestClientFactory();
        }
    }
}
