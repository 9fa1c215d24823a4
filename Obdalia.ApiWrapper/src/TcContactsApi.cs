/*
 * Wraps the account's contacts endpoints as three calls that read the list, replace it and delete
 * one entry. Each method asks the shared request factory for a request on a relative path and adds
 * the same four headers: JSON accept and content type, the configured API host and the caller's
 * session token. It then attaches any body or path value and hands the request to the helper,
 * returning that response unchanged. The class holds only its two constructor arguments, so calls
 * carry no state between them and may run in any order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;
using Obdalia.Api.Models.Contacts.Request;

namespace Obdalia.ApiWrapper
{
    /// <summary>
    /// The account's alarm contacts.
    /// </summary>
    public class TcContactsApi : ITcContactsApi
    {
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;
        private TcApiHelper _helper;

        public TcContactsApi(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase, TcApiHelper helper)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;
            _helper = helper;
        }

        public async Task<IRestResponse> GetContactsAsync(string accessToken)
        {
            var contactsRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/contacts", Method.GET);
            contactsRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            contactsRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            contactsRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            contactsRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(contactsRequest);
        }

        public async Task<IRestResponse> PutContactsAsync(string accessToken, bool isBusy, PutContactsRequest contacts)
        {
            // bool.ToString gives True or False, so lowering it makes the path read, for isBusy
            // true, domoweb/contacts?isBusy=true.
            var putContactsRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/contacts?isBusy=" + isBusy.ToString().ToLower(), Method.PUT);
            putContactsRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            putContactsRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            putContactsRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            putContactsRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
            // The request object becomes the body as given; nothing here checks or trims it.
            putContactsRequest.AddBody(contacts);

            return await _helper.ExecuteTaskAsync(putContactsRequest);
        }

        public async Task<IRestResponse> DeleteContactAsync(string accessToken, string id)
        {
            var deleteContactRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/contacts/{id}", Method.DELETE);
            deleteContactRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            deleteContactRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            deleteContactRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            deleteContactRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
            // The key must match the {id} placeholder in the path above; renaming one without the
            // other leaves the placeholder unfilled.
            deleteContactRequest.AddUrlSegment("id", id);

            return await _helper.ExecuteTaskAsync(deleteContactRequest);
        }
    }
}
