/*
 * Lists the security API's available languages; no access token is passed.
 */
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Obdalia.ApiWrapper
{
    public interface ITcLanguageApi
    {
        Task<IRestResponse> GetAvailableLanguagesAsync();
    }
}
