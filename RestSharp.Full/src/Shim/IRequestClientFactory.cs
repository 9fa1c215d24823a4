/*
 * Turns a base URL into an IRequestClient that sends requests to it.
 */
namespace RestSharp.Shim
{
    public interface IRequestClientFactory
    {
        IRequestClient Create(string baseUrl);
    }
}
