using Newtonsoft.Json;
using Melralix.Status.Api.Models;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Melralix.Status.Api.Wrapper
{
    /// <summary>
    /// Client for retrieving the status of Melralix s3/cloudfront services
    /// </summary>
    public class MelralixStatusApiClient : IMelralixStatusApiClient
    {
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Base url set it the http client should point to
        /// </summary>
        public string BaseUrl { get; set; }

        /// <summary>
        /// constructor with injected http client
        /// </summary>
        /// <param name="httpClient">the injected http client typically configured through the HttpClientFactory</param>
        public MelralixStatusApiClient(HttpClient httpClient)
        {
            // This class never disposes the client, so its lifetime stays with whoever supplied
            // it.
            _httpClient = httpClient;
        }

        /// <summary>
        /// Returns the response object returned from the Melralix status api
        /// </summary>
        /// <param name="appIdentifier">The O2 name of the application such as mr</param>
        /// <param name="cancellationToken">optional cancellation token for the operation</param>
        /// <returns>the StatusApiInformationModel object containing information about the status of the remote service</returns>
        public async Task<StatusApiInformationModel> GetStatus(string appIdentifier, CancellationToken cancellationToken = default(CancellationToken))
        {
            var statusResponse = await _httpClient.GetAsync($"{BaseUrl}status/{appIdentifier}", cancellationToken);

            // Only exactly 200 is parsed; any other status, including other 2xx codes, returns
            // null instead of throwing.
            if (statusResponse.StatusCode == HttpStatusCode.OK)
            {
                var content = await statusResponse.Content.ReadAsStringAsync();
                // Parsed DateTime values are converted to UTC.
                return JsonConvert.DeserializeObject<StatusApiInformationModel>(content, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Utc });
            }

            return null;
        }
    }
}
