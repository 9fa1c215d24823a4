/*
 * Declares fetching the country list, either through callbacks or as a task.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper
{
    public interface ICountryApi
    {
        void GetCountries(string accessToken, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetCountriesAsync(string accessToken);
    }
}
