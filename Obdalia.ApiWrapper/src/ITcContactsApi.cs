/*
 * Contacts on the security API: read them all, put a PutContactsRequest with an isBusy flag, or
 * delete one by id.
 */
using System.Threading.Tasks;
using RestSharp.Shim;
using Obdalia.Api.Models.Contacts.Request;

namespace Obdalia.ApiWrapper
{
    public interface ITcContactsApi
    {
        Task<IRestResponse> GetContactsAsync(string accessToken);

        Task<IRestResponse> PutContactsAsync(string accessToken, bool isBusy, PutContactsRequest contacts);

        Task<IRestResponse> DeleteContactAsync(string accessToken, string id);
    }
}
