namespace RestSharp.Shim
{
    /// <summary>
    /// The outcome of a callback call: the HTTP status number and its description.
    /// </summary>
    public class DataResponseBase
    {
        public DataResponseBase(int statusCode, string statusDescription)
        {
            StatusCode = statusCode;
            StatusDescription = statusDescription;
        }

        public int StatusCode { get; private set; }

        public string StatusDescription { get; private set; }
    }
}
