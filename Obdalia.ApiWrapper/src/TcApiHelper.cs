using System;
using System.Text;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;

namespace Obdalia.ApiWrapper
{
    /// <summary>
    /// Runs the security API requests against the configured security endpoint, and holds the
    /// Base64 encodings their headers and bodies use.
    /// </summary>
    public class TcApiHelper
    {
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;

        public TcApiHelper(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;
        }

        public string GetDomain()
        {
            return SharedConfig.Instance.TcAuthEndPoint;
        }

        public async Task<IRestResponse> ExecuteTaskAsync(IRestRequest restRequest)
        {
            return await _restSharpOAuthSingletonBase.ClientFactory.Create(GetDomain())
                    .ExecuteTaskAsync(restRequest);
        }

        /// <summary>
        /// UTF-8 bytes of the text, as Base64; e.g. "a:b" gives "YTpi".
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }

        /// <summary>
        /// A Basic Authorization value for the app's client id and secret, joined by a colon.
        /// </summary>
        public static string EncodeCredentialsBase64(string clientId, string appSecret)
        {
            return string.Format("Basic {0}", Base64Encode(clientId + ":" + appSecret));
        }
    }
}
