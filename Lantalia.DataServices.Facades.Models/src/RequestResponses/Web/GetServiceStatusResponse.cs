/*
 * Reports one flag saying whether the service is available.
 */
namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetServiceStatusResponse
    {
        public bool IsServiceAvailable { get; set; }
    }
}
