/*
 * Has no fields of its own; only the inherited token data is sent.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class ContractorsRequest:AuthorisationTokenBase {}
}
