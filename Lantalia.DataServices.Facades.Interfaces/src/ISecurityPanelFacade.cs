/*
 * Reads the security panel's logs and its command event logs with an access token.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Panel.Response;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface ISecurityPanelFacade
    {
        /// <summary>
        /// Callers that leave the defaults get startIndex 0, count 20, filter
        /// "home.events.filter.all" and locale "en".
        /// </summary>
        Task<ResponseData<SecurityPanelLogsResponse>> GetPanelLogsAsync(string accessToken, int startIndex = 0, int count = 20,
            string filter = "home.events.filter.all", string locale = "en");

        Task<ResponseData<string>> GetPanelCommandEventLogsAsync(string accessToken);
    }
}
