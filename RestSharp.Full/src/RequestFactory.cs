using System;
using RestSharp.Shim;
using RestSharp.Full.Serializer;

namespace RestSharp.Full
{
    public class RequestFactory : RestSharp.Shim.IRequestFactory
    {
        public RestSharp.Shim.IRestRequest Create(string url, RestSharp.Shim.Method method)
        {
            var request = new RestRequest(url, method);

            // 30 seconds converted to milliseconds gives 30000, the unit RestSharp expects.
            request.Underlying.Timeout = (int)TimeSpan.FromSeconds(30).TotalMilliseconds; // Timeout in ms. 30000 = 30sec

            //Overide .Net's JSON serializer for Newtonsoft (which can override types expand json elements)
            request.Underlying.JsonSerializer = new RestSharpJsonNetSerializer();

            // Every request built here uses Json.NET for its body instead of RestSharp's default
            // serializer.
            return request;
        }
    }
}
