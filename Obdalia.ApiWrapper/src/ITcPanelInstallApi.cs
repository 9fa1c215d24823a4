/*
 * Declares the panel install calls, each awaitable, taking an access token and returning the raw
 * IRestResponse. Only the init call carries data: the GSM voice number, GSM provider and time
 * zone, all as strings.
 */
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Obdalia.ApiWrapper
{
    public interface ITcPanelInstallApi
    {
        Task<IRestResponse> PutPanelConfigInitAsync(string accessToken, string GsmVoiceNumber, string GsmProvider, string TimeZone);

        Task<IRestResponse> PutPanelConfigStartAsync(string accessToken);

        Task<IRestResponse> PutPanelConfigCancelAsync(string accessToken);

        Task<IRestResponse> PutPanelConfigCommitAsync(string accessToken);

        Task<IRestResponse> GetPanelConfigStatusAsync(string accessToken);

        Task<IRestResponse> PutPanelConfigContinueAsync(string accessToken);
    }
}
