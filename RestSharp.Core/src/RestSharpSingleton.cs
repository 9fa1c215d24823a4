/*
 * Derives from RestSharpSingletonBase, passing the injected client and request factories straight
 * to the base constructor, and lets Initialize assign local factory instances later.
 */
using RestSharp.Shim;

namespace RestSharp.Core
{
    public class RestSharpSingleton : RestSharpSingletonBase
    {
        public RestSharpSingleton(IRequestClientFactory clientFactory, IRequestFactory requestFactory)
            : base (clientFactory, requestFactory)
        {
            
        }

        /// <summary>
        /// Each call creates and assigns a fresh RequestFactory and RequestClientFactory pair.
        /// </summary>
        public void Initialize()
        {
            // Platform specific IRequest implementation.
            this.Factory = new RequestFactory();
            // Platform specific IRequestClient implementation.
            this.ClientFactory = new RequestClientFactory();
        }
    }
}
