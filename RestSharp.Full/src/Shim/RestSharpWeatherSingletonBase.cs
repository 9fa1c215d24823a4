namespace RestSharp.Shim
{
    /// <summary>
    /// Holds the request and client factories the wrappers for the weather service build their calls with.
    /// </summary>
    public class RestSharpWeatherSingletonBase
    {
        public RestSharpWeatherSingletonBase(IRequestClientFactory clientFactory, IRequestFactory requestFactory)
        {
            ClientFactory = clientFactory;
            Factory = requestFactory;
        }

        public IRequestFactory Factory { get; protected set; }

        public IRequestClientFactory ClientFactory { get; protected set; }
    }
}
