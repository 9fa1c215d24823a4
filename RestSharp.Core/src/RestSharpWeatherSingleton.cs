/*
 * Derives from RestSharpWeatherSingletonBase, forwarding both injected factories to the base
 * constructor, and lets Initialize assign local factory instances afterwards.
 */
using RestSharp.Shim;

namespace RestSharp.Core
{
    public class RestSharpWeatherSingleton : RestSharpWeatherSingletonBase
    {
        public RestSharpWeatherSingleton(IRequestClientFactory clientFactory, IRequestFactory requestFactory)
			: base (clientFactory, requestFactory)
        {
            
        }

        /// <summary>
        /// Each call builds a new RequestFactory and RequestClientFactory and assigns them to
        /// Factory and ClientFactory.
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
