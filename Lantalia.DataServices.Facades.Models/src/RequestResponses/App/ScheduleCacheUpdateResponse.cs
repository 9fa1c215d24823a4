/*
 * Reports the outcome of a schedule cache update as an ErrorCode value.
 */
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class ScheduleCacheUpdateResponse
    {
        public ScheduleCacheUpdateResponse() { }

        public ErrorCode StatusCode { get; set; }
    }
}
