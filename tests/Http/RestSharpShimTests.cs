/*
 * Drives the RestSharp shim's request and client factories against LocalServer. The task form of a
 * call returns status and content. In the callback form, an HTTP error goes to the success
 * callback as a response, and a failed connection goes to the error callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Full;
using RestSharp.Shim;
using Xunit;

namespace Tests.Http
{
    public class RestSharpShimTests
    {
        // The wrappers' Helper: a client from the base's ClientFactory runs a request from its Factory.
        private static readonly RestSharpSingletonBase Base = new RestSharpSingletonBase(new RequestClientFactory(), new RequestFactory());

        [Fact]
        public async Task Task_call_sends_json_body_and_headers_and_returns_status_and_content()
        {
            using var server = new LocalServer(call => (201, "{\"id\":7}"));
            // The resource has no leading slash, so it is appended to the server URL, which ends
            // in one.
            var request = Base.Factory.Create("emea/api/v1/things/{thingId}", RestSharp.Shim.Method.PUT);
            // Fills the {thingId} placeholder, so the server sees /emea/api/v1/things/42.
            request.AddUrlSegment("thingId", "42");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer abc"));
            request.AddBody(new { Name = "Hall", Note = (string)null });

            // A 201 reply gives a response carrying its status and body.
            var response = await Base.ClientFactory.Create(server.Url).ExecuteTaskAsync(request);

            Assert.Equal(201, response.StatusCode);
            Assert.Equal("{\"id\":7}", response.Content);
            var call = Assert.Single(server.Calls);
            Assert.Equal("PUT", call.Method);
            Assert.Equal("/emea/api/v1/things/42", call.PathAndQuery);
            Assert.Equal("bearer abc", call.Headers["Authorization"]);
            // Json.NET writes nulls, so the server receives every property.
            Assert.Equal("{\"Name\":\"Hall\",\"Note\":null}", call.Body);
        }

        [Fact]
        public async Task Callbacks_get_http_errors_as_responses_and_transport_errors_as_exceptions()
        {
            using var server = new LocalServer(call => (404, "missing"));
            // The callbacks are turned into a task so the test can await whichever one is called.
            var got = new TaskCompletionSource<DataResponse<IRestResponse>>();
            Base.ClientFactory.Create(server.Url).ExecuteAsync(Base.Factory.Create("x", RestSharp.Shim.Method.GET),
                (DataResponse<IRestResponse> r) => got.SetResult(r), e => got.SetException(e.Data));
            var response = await got.Task;
            Assert.Equal(404, response.StatusCode);
            Assert.Equal("missing", response.Data.Content);

            var failed = new TaskCompletionSource<DataResponse<Exception>>();
            // Nothing listens on a released port, so the request must fail at the transport; a
            // success callback here fails the test.
            Base.ClientFactory.Create("http://127.0.0.1:" + LocalServer.FreePort() + "/").ExecuteAsync(Base.Factory.Create("x", RestSharp.Shim.Method.GET),
                (DataResponseBase r) => failed.SetException(new Exception("success callback")), e => failed.SetResult(e));
            // Bounds the wait, so a call whose callback is never invoked ends in a
            // TimeoutException.
            var error = await failed.Task.WaitAsync(TimeSpan.FromSeconds(30));
            Assert.NotNull(error.Data);
        }
    }
}
