/*
 * Request with no members of its own beyond those inherited from AuthorisationTokenBase.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class SmartConnectionVendorDataRequest : AuthorisationTokenBase
    {
    }
}
