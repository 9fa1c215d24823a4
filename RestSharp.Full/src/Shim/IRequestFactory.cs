/*
 * Builds an IRestRequest for a path and verb, GET when none is given.
 */
namespace RestSharp.Shim
{
    public interface IRequestFactory
    {
        IRestRequest Create(string url, Method method = Method.GET);
    }
}
