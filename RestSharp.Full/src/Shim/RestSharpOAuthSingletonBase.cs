namespace RestSharp.Shim
{
    /// <summary>
    /// Holds the request and client factories the wrappers for the sign-in server build their calls with.
    /// </summary>
    public class RestSharpOAuthSingletonBase
    {
        public RestSharpOAuthSingletonBase(IRequestClientFactory clientFactory, IRequestFactory requestFactory)
        {
            ClientFactory = clientFactory;
            Factory = requestFactory;
        }

        public IRequestFactory Factory { get; protected set; }

        public IRequestClientFactory ClientFactory { get; protected set; }
    }
}
