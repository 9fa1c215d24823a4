/*
 * Declares one token-bearing async call that lists time zones as a raw IRestResponse.
 */
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Obdalia.ApiWrapper
{
    public interface ITcTimeZoneApi
    {
        Task<IRestResponse> GetTimeZonesAsync(string accessToken);
    }
}
