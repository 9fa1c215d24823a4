/*
 * Declares a time zone list lookup that takes a Language enum value, unlike IWeatherApi, which
 * takes language as a string.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace Lantalia.ApiWrapper
{
    public interface ITimeZonesApi
    {
        void GetTimezones(string accessToken, Language language, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetTimezonesAsync(string accessToken, Language language);
    }
}
