/*
 * Initialize assigns new instances of this assembly's RequestFactory and RequestClientFactory to
 * the inherited Factory and ClientFactory properties.
 */
using RestSharp.Shim;

namespace RestSharp.Full
{
    public class RestSharpOAuthSingleton : RestSharpOAuthSingletonBase
    {
        public RestSharpOAuthSingleton(IRequestClientFactory clientFactory, IRequestFactory requestFactory) : base(clientFactory, requestFactory)
        {
        }

        public void Initialize()
        {
            Factory = new RequestFactory();
            ClientFactory = new RequestClientFactory();
        }
    }
}
