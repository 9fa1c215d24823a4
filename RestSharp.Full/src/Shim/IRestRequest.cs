using System.Collections.Generic;

namespace RestSharp.Shim
{
    /// <summary>
    /// A request built by an IRequestFactory and sent by the IRequestClient of the same platform.
    /// </summary>
    public interface IRestRequest
    {
        void AddUrlSegment(string key, string value);

        void AddParameter(string key, object value);

        void AddBody(object body);

        void AddHeader(KeyValuePair<string, string> header);

        void DateFormat(string dateFormat);
    }
}
