/*
 * Each test sends one wrapper request through RestSharpSingletonBase to a local HttpListener,
 * records what arrived, replies with a status and body chosen by the test, and then checks both
 * the request on the wire and the response the wrapper hands back. Exchange starts the request
 * without awaiting it, takes it at the listener, answers, and only then awaits the wrapper's task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ExternalConfigurations;
using Lantalia.ApiWrapper;
using Newtonsoft.Json.Linq;
using RenleTec.WebApi.Models.EMEA.Location.Requests;
using RestSharp.Full;
using RestSharp.Shim;
using Xunit;

namespace Tests.ApiWrapper
{
    /// <summary>
    /// Runs the wrapper's requests through the real RestSharp layer (RestSharp.Full) against a one-shot
    /// HttpListener on 127.0.0.1. The client factory sends to the listener and keeps the domain
    /// that Helper asked for.
    /// </summary>
    public class LantaliaApiWrapperTests
    {
        /// <summary>
        /// Routing and recording are split here: the base URL the wrapper asks for is kept in
        /// RequestedDomain, but the client is always built for the listener's Url.
        /// </summary>
        private class ListenerClientFactory : IRequestClientFactory
        {
            public string Url;
            public string RequestedDomain;

            public IRequestClient Create(string baseUrl)
            {
                RequestedDomain = baseUrl;
                return new RequestClientFactory().Create(Url);
            }
        }

        /// <summary>
        /// Only the parts the tests assert on are kept; the body is read to its end as text.
        /// </summary>
        private class Received
        {
            public string Method, PathAndQuery, Authorization, ApplicationId, Body;
        }

        /// <summary>
        /// The call delegate gets the RestSharp base and a Helper built over that same base, so
        /// both share the listener-bound client factory.
        /// </summary>
        private static async Task<(Received, IRestResponse)> Exchange(Func<RestSharpSingletonBase, Helper, Task<IRestResponse>> call, int status, string reply)
        {
            // SharedConfig is set to Android only when no earlier code in the process has chosen a
            // platform, so a platform already set is kept.
            if (SharedConfig.Platform == PlatformType.Unknown)
                SharedConfig.Platform = PlatformType.Android;

            // Binding port 0 makes the OS pick a free port; stopping the probe releases it so the
            // HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var url = $"http://127.0.0.1:{port}/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();

                var factory = new ListenerClientFactory { Url = url };
                var restSharp = new RestSharpSingletonBase(factory, new RequestFactory());
                // The task is stored, not awaited, because the listener below must accept the
                // request before the wrapper's call can finish.
                var sent = call(restSharp, new Helper(restSharp));

                var context = await listener.GetContextAsync();
                var received = new Received
                {
                    Method = context.Request.HttpMethod,
                    PathAndQuery = context.Request.Url.PathAndQuery,
                    Authorization = context.Request.Headers["Authorization"],
                    ApplicationId = context.Request.Headers["applicationId"],
                    Body = new StreamReader(context.Request.InputStream).ReadToEnd(),
                };
                context.Response.StatusCode = status;
                using (var writer = new StreamWriter(context.Response.OutputStream))
                    writer.Write(reply);
                // The response must be closed here; without it the wrapper's task awaited next
                // would not complete.
                context.Response.Close();

                var response = await sent;
                // Although every request goes to the listener, the wrapper must still have asked
                // for the configured WebAPIEndPoint.
                Assert.Equal(SharedConfig.Instance.WebAPIEndPoint, factory.RequestedDomain);
                return (received, response);
            }
        }

        [Fact]
        public async Task PostLocationSendsUserInQueryTokensInHeadersAndLocationAsJsonBody()
        {
            var (received, response) = await Exchange(
                (restSharp, helper) => new LocationApi(restSharp, helper).PostLocationAsync("tok", "u1", new NewLocationRequest { Name = "Home", City = "Leeds" }),
                201, "{\"locationId\":\"9\"}");

            Assert.Equal("POST", received.Method);
            // The user id goes in the query string, and the route starts at the listener's root
            // with /emea/api/v1.
            Assert.Equal("/emea/api/v1/location?userId=u1", received.PathAndQuery);
            // The token "tok" reaches the server as "bearer tok" in the Authorization header.
            Assert.Equal("bearer tok", received.Authorization);
            Assert.Equal(SharedConfig.Instance.ApplicationId, received.ApplicationId);
            var body = JObject.Parse(received.Body);
            Assert.Equal("Home", (string)body["Name"]);
            Assert.Equal("Leeds", (string)body["City"]);

            // A 201 with its body comes back unchanged in the response.
            Assert.Equal(201, response.StatusCode);
            Assert.Equal("{\"locationId\":\"9\"}", response.Content);
        }

        [Fact]
        public async Task GetScheduleFillsZoneIntoRouteAndHandsBackErrorStatus()
        {
            var (received, response) = await Exchange(
                (restSharp, helper) => new TemperatureZoneScheduleApi(restSharp, helper).GetScheduleAsync("tok", "z7"),
                404, "[{\"code\":\"zoneNotFound\"}]");

            Assert.Equal("GET", received.Method);
            Assert.Equal("/emea/api/v1/temperatureZone/z7/schedule", received.PathAndQuery);
            // A 404 is returned as an ordinary response carrying the server's error body, not
            // thrown.
            Assert.Equal(404, response.StatusCode);
            Assert.Contains("zoneNotFound", response.Content);
        }
    }
}
