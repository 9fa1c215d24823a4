using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    /// <summary>
    /// Gets existing marketing preferences for the User.
    /// </summary>
    public class GetMarketingPreferencesRequest : AuthorisationTokenBase
    {
    }
}
