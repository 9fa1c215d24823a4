/*
 * Declares a language list lookup that needs only an access token, offered as a callback call and
 * as a Task.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public interface ILanguageApi
    {
        void GetLanguages(string accessToken, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetLanguagesAsync(string accessToken);
    }
}
