/*
 * Declares a paged read of a contractor's user accounts, as a callback pair and as a task
 * returning the raw REST response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper
{
    public interface IContractorUserAccountsApi
    {
        void GetUserAccount(string accessToken, string contractorId, int pageSize, int pageIndex, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetUserAccountAsync(string accessToken, string contractorId, int pageSize, int pageIndex);

    }
}
