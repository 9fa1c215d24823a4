namespace RestSharp.Shim
{
    /// <summary>
    /// Holds the request and client factories the wrappers for the web API build their calls with.
    /// </summary>
    public class RestSharpSingletonBase
    {
        public RestSharpSingletonBase(IRequestClientFactory clientFactory, IRequestFactory requestFactory)
        {
            ClientFactory = clientFactory;
            Factory = requestFactory;
        }

        public IRequestFactory Factory { get; protected set; }

        public IRequestClientFactory ClientFactory { get; protected set; }
    }
}
