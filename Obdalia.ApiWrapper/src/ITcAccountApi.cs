/*
 * Raw account calls on the security API. It creates an account partition, reads the account, sets
 * SMS notifications with an activation code and lists GSM providers, each answering with an
 * IRestResponse.
 */
using System.Threading.Tasks;
using RestSharp.Shim;
using Obdalia.Api.Models.Account.Request;

namespace Obdalia.ApiWrapper
{
    public interface ITcAccountApi
    {
        Task<IRestResponse> CreateAccountPartitionAsync(CreateAccount createAccountRequest);

        Task<IRestResponse> GetAccountAsync(string accessToken);

        Task<IRestResponse> SetSmsNotifcations(string accessToken, string activationCode);

        Task<IRestResponse> GetGsmProvidersAsync(string accessToken);
    }
}
