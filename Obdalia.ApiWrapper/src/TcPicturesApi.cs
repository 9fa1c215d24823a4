/*
 * Fetches one picture by name and deletes a picture set by its id. Each call is a request built on
 * the shared factory with the JSON headers, the configured host and the session token, then sent
 * through the helper.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;

namespace Obdalia.ApiWrapper
{
    /// <summary>
    /// Picture calls: one picture by its name, and the removal of a whole picture set.
    /// </summary>
    public class TcPicturesApi : ITcPicturesApi
    {
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;
        private TcApiHelper _helper;

        public TcPicturesApi(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase, TcApiHelper helper)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Returns the raw response; any decoding of the picture's content is left to the caller.
        /// </summary>
        public async Task<IRestResponse> GetPictureByNameAsync(string accessToken, string name)
        {
            // {name} in the path is filled by the AddUrlSegment call below, whose key has to match
            // it.
            var pictureRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/pictures/{name}", Method.GET);
            pictureRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            pictureRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            pictureRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            pictureRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
            pictureRequest.AddUrlSegment("name", name);

            return await _helper.ExecuteTaskAsync(pictureRequest);
        }

        public async Task<IRestResponse> DeletePictureBySetIdAsync(string accessToken, string setId)
        {
            // Unlike the fetch, this path is keyed by the set's id, so pictures are removed a set
            // at a time rather than by name.
            var deleteSetRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/pictures/sets/{setId}", Method.DELETE);
            deleteSetRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            deleteSetRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            deleteSetRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            deleteSetRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
            deleteSetRequest.AddUrlSegment("setId", setId);

            return await _helper.ExecuteTaskAsync(deleteSetRequest);
        }
    }
}
