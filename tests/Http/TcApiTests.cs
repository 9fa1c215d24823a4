/*
 * Checks that a sign-in with credentials sends exactly one request to a local server, carrying a
 * Basic authorization header that packs the user name, password, a third field and the configured
 * park. The shared configuration is pointed at the local server before the singleton and API are
 * built.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using ExternalConfigurations;
using Obdalia.Api.Models.Authorisation.Request;
using Obdalia.ApiWrapper;
using RestSharp.Full;
using RestSharp.Shim;
using Xunit;

namespace Tests.Http
{
    [Collection("SharedConfig")]
    public class TcApiTests
    {
        [Fact]
        public async Task Security_sign_in_packs_credentials_with_default_language_and_park_into_the_header()
        {
            using var server = new LocalServer(call => (200, "{\"sessionToken\":\"S\"}"));
            // Sets the platform only when it is still unknown, so a value already set by another
            // test in the shared collection is kept.
            if (SharedConfig.Platform == PlatformType.Unknown)
                SharedConfig.Platform = PlatformType.Android;
            SharedConfig.Instance.TcAuthEndPoint = server.Url;
            // The API host is the authority (host and port) of the local server's URL.
            SharedConfig.Instance.TcApiHost = new Uri(server.Url).Authority;
            SharedConfig.Instance.TcPark = "park1";
            var singleton = new RestSharpOAuthSingletonBase(new RequestClientFactory(), new RequestFactory());
            ITcAuthenticateApi api = new TcAuthenticateApi(singleton, new TcApiHelper(singleton));

            var response = await api.GetRefreshAndAccessTokensFromCredentialsAsync(new Authorisation { UserName = "ann", Password = "pw" });

            Assert.Equal(200, response.StatusCode);
            var call = Assert.Single(server.Calls);
            Assert.Equal("/domoweb/security/authenticate", call.PathAndQuery);
            // "ann:pw:1:park1" is the user name, password, third field and park joined by colons,
            // then UTF-8 encoded and base64 encoded.
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("ann:pw:1:park1")), call.Headers["Authorization"]);
        }
    }
}
