/*
 * A mutable IRestResponse: each of its eleven properties has a public setter, so a response can be
 * filled in one field at a time.
 */
using System;

namespace RestSharp.Shim
{
    public class RestResponse : IRestResponse
    {
        /// <summary>
        /// An HttpStatusCode casts to this number, e.g. NotFound is 404.
        /// </summary>
        public int StatusCode { get; set; }

        public string StatusDescription { get; set; }

        public string Content { get; set; }

        public string ContentEncoding { get; set; }

        public long ContentLength { get; set; }

        public string ContentType { get; set; }

        public byte[] RawBytes { get; set; }

        public Uri ResponseUri { get; set; }

        public string Server { get; set; }

        public string ErrorMessage { get; set; }

        public Exception ErrorException { get; set; }
    }
}
