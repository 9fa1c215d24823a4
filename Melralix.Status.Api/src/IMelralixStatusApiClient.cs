using Melralix.Status.Api.Models;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Melralix.Status.Api.Wrapper
{
    /// <summary>
    /// Client for retrieving status information from Melralix S3/Coudfront services
    /// </summary>
    public interface IMelralixStatusApiClient
    {
        /// <summary>
        /// Base url set it the http client should point to
        /// </summary>
        string BaseUrl { get; set; }

        /// <summary>
        /// Returns the response object returned from the Melralix status api
        /// </summary>
        /// <param name="appIdentifier">The O2 name of the application such as mr</param>
        /// <param name="cancellationToken">optional cancellation token for the operation</param>
        /// <returns>the StatusApiInformationModel object containing information about the status of the remote service</returns>
        Task<StatusApiInformationModel> GetStatus(string appIdentifier, CancellationToken cancellationToken = default(CancellationToken));
    }
}
