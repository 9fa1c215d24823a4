/*
 * Points the OAuth endpoint at a local server and refreshes a token twice. A good refresh token
 * gets a 200 with new tokens, a stale one gets a 400 that comes back as a response, and the first
 * request is checked for the grant type and the Basic app credentials.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using ExternalConfigurations;
using Jallavik.AuthorisationApi;
using Jallavik.AuthorisationApi.OAuth;
using RestSharp.Full;
using RestSharp.Shim;
using Xunit;

namespace Tests.Http
{
    /// <summary>
    /// The test changes SharedConfig.Instance.AuthEndPoint, and xUnit does not run tests of one
    /// collection in parallel.
    /// </summary>
    [Collection("SharedConfig")]
    public class OAuthTests
    {
        [Fact]
        public async Task Token_refresh_posts_the_refresh_grant_with_the_app_credentials_and_returns_failures_as_responses()
        {
            // The reply depends only on the form body: a body containing refresh_token=good gets
            // 200, anything else gets 400 invalid_grant.
            using var server = new LocalServer(call => call.Body.Contains("refresh_token=good")
                ? (200, "{\"access_token\":\"A2\",\"refresh_token\":\"R2\"}")
                : (400, "{\"error\":\"invalid_grant\"}"));
            if (SharedConfig.Platform == PlatformType.Unknown)
                SharedConfig.Platform = PlatformType.Android;
            // Every later auth request goes to this server until another test changes the
            // endpoint.
            SharedConfig.Instance.AuthEndPoint = server.Url;
            var singleton = new RestSharpOAuthSingletonBase(new RequestClientFactory(), new RequestFactory());
            IAuthorisationApi api = new AuthorisationApi(singleton, new AuthorisationHelper(singleton));

            var refreshed = await api.RefreshAccessToken(new AuthorisationApiTokenBase { RefreshToken = "good" });
            var refused = await api.RefreshAccessToken(new AuthorisationApiTokenBase { RefreshToken = "stale" });

            Assert.Equal(200, refreshed.StatusCode);
            Assert.Contains("\"access_token\":\"A2\"", refreshed.Content);
            Assert.Equal(400, refused.StatusCode);
            // Calls[0] is the "good" request, because the two refreshes are awaited one after the
            // other.
            var call = server.Calls[0];
            Assert.Equal("POST", call.Method);
            Assert.Equal("/OAuth/Token", call.PathAndQuery);
            Assert.Contains("grant_type=refresh_token", call.Body);
            // HTTP Basic: Base64 of "ApplicationId:AuthSecret" after the word Basic.
            var credentials = SharedConfig.Instance.ApplicationId + ":" + SharedConfig.Instance.AuthSecret;
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)), call.Headers["Authorization"]);
        }
    }
}
