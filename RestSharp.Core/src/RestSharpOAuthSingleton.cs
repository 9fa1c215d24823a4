/*
 * Derives from RestSharpOAuthSingletonBase, handing both injected factories to the base
 * constructor, and lets Initialize assign local factory instances afterwards.
 */
using RestSharp.Shim;

namespace RestSharp.Core
{
    public class RestSharpOAuthSingleton : RestSharpOAuthSingletonBase
    {
        public RestSharpOAuthSingleton(IRequestClientFactory clientFactory, IRequestFactory requestFactory)
			: base (clientFactory, requestFactory)
        {
            
        }
		
		/// <summary>
		/// Each call assigns a new RequestFactory and RequestClientFactory pair to Factory and
		/// ClientFactory.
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
