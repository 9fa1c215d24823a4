/*
 * Account calls the app makes for the signed-in user. It reads and edits the user's details, sets
 * the principal location and changes the password. Reads answer with a ResponseData wrapping the
 * reply, and updates answer with a bare ResponseBase.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface IAccountFacade
    {
        Task<ResponseData<GetUserInfoResponse>> GetUserInformation(GetUserInfoRequest getUserInfoRequest);

        Task<ResponseBase> UpdateUserInformation(UpdateUserInfoRequest updateUserInfoRequest);

        Task<ResponseBase> UpdatePrincipalLocation(UpdatePrincipalLocationRequest updatePrincipalLocationRequest);

        Task<ResponseBase> ChangePassword(UpdatePasswordRequest updatePasswordRequest);
    }
}
