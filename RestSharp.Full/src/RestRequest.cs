/*
 * Wraps a RestSharp request behind the shim IRestRequest, translating the shim HTTP verb and
 * forwarding each setter to the wrapped request; RequestClient unwraps it through Underlying.
 */
using System;
using System.Collections.Generic;
using RestSharp.Shim;

namespace RestSharp.Full
{
    internal class RestRequest : RestSharp.Shim.IRestRequest
    {
        /// <summary>
        /// Only DELETE, GET, POST and PUT are mapped; any other shim value throws
        /// ArgumentOutOfRangeException from the constructor.
        /// </summary>
        private Method TranslateMethod(RestSharp.Shim.Method method)
        {
            switch(method)
            {
            case RestSharp.Shim.Method.DELETE:
                return RestSharp.Method.DELETE;
            case RestSharp.Shim.Method.GET:
                return RestSharp.Method.GET;
            case RestSharp.Shim.Method.POST:
                return RestSharp.Method.POST;
            case RestSharp.Shim.Method.PUT:
                return RestSharp.Method.PUT;
            default:
                throw new ArgumentOutOfRangeException("method");
            }
        }

        private RestSharp.RestRequest _underlying;

        public RestRequest(string url, RestSharp.Shim.Method method)
        {
            // Set as the resource rather than passed to the constructor, which would move the
            // query into parameters and leave {placeholders} in it unfilled by AddUrlSegment.
            this._underlying = new RestSharp.RestRequest(TranslateMethod(method)) { Resource = url };
            // JSON format makes AddBody serialize the body as JSON, using the serializer that
            // RequestFactory assigns.
            _underlying.RequestFormat = RestSharp.DataFormat.Json;
        }

        public RestSharp.RestRequest Underlying
        {
            get
            {
                return this._underlying;
            }
        }

        /// <summary>
        /// Replaces the {key} placeholder left in the resource URL when the request was built.
        /// </summary>
        public void AddUrlSegment(string key, string value)
        {
            _underlying.AddUrlSegment(key, value);
        }

        public void AddParameter(string key, object value)
        {
            _underlying.AddParameter(key, value);
        }

        public void AddBody(object body)
        {
            _underlying.AddBody(body);
        }

        public void AddHeader(KeyValuePair<string, string> header)
        {
            _underlying.AddHeader(header.Key, header.Value);
        }

        public void DateFormat(string dateFormat)
        {
            _underlying.DateFormat = dateFormat;
        }
    }
}
