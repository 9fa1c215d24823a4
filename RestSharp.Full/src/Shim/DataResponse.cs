namespace RestSharp.Shim
{
    /// <summary>
    /// A callback outcome that carries a value: the response on success, the exception on failure.
    /// </summary>
    public class DataResponse<T> : DataResponseBase
    {
        public DataResponse(T data, int statusCode, string statusDescription) : base(statusCode, statusDescription)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
