/*
 * Fetches the available languages from the language API and converts them into a LanguageResponse.
 * A 200 reply is deserialized as a LanguageList, and each entry is projected onto the response's
 * own Language model. Any other status code gives LanguagesNotAvailable, and any exception gives
 * InvalidLanguageId.
 */
using Honeywell.DataServices.Common.Facades;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Language.Response;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using Obdalia.Api.Models.Language.Response;
using Obdalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace Honeywell.DataServices.Tc.FacadeApi
{
    public class SecurityLanguageFacade : FacadeBase, ISecurityLanguageFacade
    {
        private readonly ITcLanguageApi _tcLanguageApi;
        public SecurityLanguageFacade(ITcLanguageApi tcLanguageApi)
        {
            _tcLanguageApi = tcLanguageApi;
        }

        public async Task<ResponseData<LanguageResponse>> GetLanguages()
        {
            RestSharp.Shim.IRestResponse result = null;
            var response = new ResponseData<LanguageResponse>();
            try
            {
                result = await _tcLanguageApi.GetAvailableLanguagesAsync();
                if (result.StatusCode == 200)
                {
                    var content = result.Content;
                    var languagesList = JsonConvert.DeserializeObject<LanguageList>(content);
                    response.Content = new LanguageResponse()
                    {
                        Languages = languagesList.Languages.Select(x => new Honeywell.DataServices.Tc.Facade.Models.Language.Response.Language { Id = x.Id, Locale = x.Locale, Name = x.NameKey }).ToList()
                    };
                    return response;
                }

                // A reply that arrives but is not 200 is reported as LanguagesNotAvailable.
                return ReturnErrorResponseData(response, ErrorCode.LanguagesNotAvailable);

            }
            catch (Exception ex)
            {
                // Any exception maps to InvalidLanguageId rather than LanguagesNotAvailable,
                // whether the API call failed or the body could not be deserialized.
                return ReturnErrorResponseData(response, ErrorCode.InvalidLanguageId);
            }
        }
    }
}
