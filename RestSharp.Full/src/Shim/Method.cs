namespace RestSharp.Shim
{
    /// <summary>
    /// HTTP verbs the API wrappers send; the platform request maps each onto its own library.
    /// </summary>
    public enum Method
    {
        GET,
        POST,
        PUT,
        DELETE
    }
}
