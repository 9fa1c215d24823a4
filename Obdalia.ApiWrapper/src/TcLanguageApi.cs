/*
 * Fetches language data with GET requests under domoweb/i18n that carry no session token. Each
 * method builds one request through the injected factory and adds JSON Accept and Content-Type
 * headers plus the configured Host. It fills any path placeholders with AddUrlSegment and hands
 * the request to the TcApiHelper. The constructor also writes the static SharedConfig.Platform, so
 * creating an instance changes that value for all code that reads it.
 */
using System;
using System.Threading.Tasks;
using ExternalConfigurations;
using RestSharp.Shim;

namespace Obdalia.ApiWrapper
{
    public class TcLanguageApi : ITcLanguageApi
    {
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;
        private TcApiHelper _helper;

        public TcLanguageApi(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase, TcApiHelper helper)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;
            _helper = helper;

            // A static assignment made on every construction; each new instance sets it to Other
            // again.
            SharedConfig.Platform = PlatformType.Other;
        }

        public async Task<IRestResponse> GetAvailableLanguagesAsync()
        {
            // i18n
            var getLanguagesReq = _restSharpOAuthSingletonBase.Factory.Create("domoweb/i18n", Method.GET);
            getLanguagesReq.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Accept", "application/json"));
            getLanguagesReq.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Content-Type", "application/json"));
            getLanguagesReq.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));

            return await _helper.ExecuteTaskAsync(getLanguagesReq);
        }

		public async Task<IRestResponse> GetLanguageTranslation(string locale)
		{
			// i18n/{language}
			var getLangTranslationReq = _restSharpOAuthSingletonBase.Factory.Create("domoweb/i18n/{language}", Method.GET);
			getLangTranslationReq.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Accept", "application/json"));
			getLangTranslationReq.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Content-Type", "application/json"));
			getLangTranslationReq.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			// Fills the {language} placeholder: locale "fr" yields domoweb/i18n/fr.
			getLangTranslationReq.AddUrlSegment("language", locale);

			return await _helper.ExecuteTaskAsync(getLangTranslationReq);
		}

		/// <summary>
		/// Overload that narrows the request by prefix, filling two placeholders: locale "fr" and
		/// prefix "menu" yield domoweb/i18n/fr/prefixes/menu.
		/// </summary>
		public async Task<IRestResponse> GetLanguageTranslation(string locale, string prefix)
		{
			// i18n/{language}/prefixes/{prefix}
			var getLangTranslationReq = _restSharpOAuthSingletonBase.Factory.Create("domoweb/i18n/{language}/prefixes/{prefix}", Method.GET);
			getLangTranslationReq.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Accept", "application/json"));
			getLangTranslationReq.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Content-Type", "application/json"));
			getLangTranslationReq.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			getLangTranslationReq.AddUrlSegment("language", locale);
			getLangTranslationReq.AddUrlSegment("prefix", prefix);

			return await _helper.ExecuteTaskAsync(getLangTranslationReq);
		}
    }
}
