/*
 * Authorised request that selects dropdown content by a HeatingSystemType value.
 */
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class WaterLeakSystemDropdownRequest : AuthorisationTokenBase
    {
        public HeatingSystemType HeatingSystemType { get; set; }
    }
}
