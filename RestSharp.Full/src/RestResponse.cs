/*
 * Plain, settable implementation of RestSharp's IRestResponse with no behavior of its own.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace RestSharp.Full
{
    class RestResponse : IRestResponse
    {
        public IRestRequest Request { get; set; }

        public string ContentType { get; set; }

        public long ContentLength { get; set; }

        public string ContentEncoding { get; set; }

        public string Content { get; set; }

        public HttpStatusCode StatusCode { get; set; }

        public string StatusDescription { get; set; }

        public byte[] RawBytes { get; set; }

        public Uri ResponseUri { get; set; }

        public string Server { get; set; }

        /// <summary>
        /// Cookies and Headers have private setters, and this class has no code that assigns them,
        /// so they stay null; reading them yields null rather than an empty list.
        /// </summary>
        public IList<RestResponseCookie> Cookies { get; private set; }

        public IList<Parameter> Headers { get; private set; }

        public ResponseStatus ResponseStatus { get; set; }

        public string ErrorMessage { get; set; }

        public Exception ErrorException { get; set; }

        public bool IsSuccessful { get; set; }

        public Version ProtocolVersion { get; set; }
    }
}
