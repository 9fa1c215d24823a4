using System;

namespace RestSharp.Shim
{
    /// <summary>
    /// The platform-free copy of a response; StatusCode is the plain HTTP status number.
    /// </summary>
    public interface IRestResponse
    {
        int StatusCode { get; }

        string StatusDescription { get; }

        string Content { get; }

        string ContentEncoding { get; }

        long ContentLength { get; }

        string ContentType { get; }

        byte[] RawBytes { get; }

        Uri ResponseUri { get; }

        string Server { get; }

        string ErrorMessage { get; }

        Exception ErrorException { get; }
    }
}
