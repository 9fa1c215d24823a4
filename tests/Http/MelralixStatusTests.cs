/*
 * Checks MelralixStatusFacade against a local server. It maps a status reply for one app, and it
 * returns a null Status, not an exception, when the server answers 404 or nothing is listening.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Melralix.Status.Api.Wrapper;
using Melralix.Status.Facade;
using Melralix.Status.Facade.Interfaces.Models;
using Melralix.Status.Facade.Models;
using Xunit;

namespace Tests.Http
{
    public class MelralixStatusTests
    {
        [Fact]
        public async Task Status_reply_is_mapped_and_failures_leave_no_status()
        {
            // Only the path /status/mr gets the JSON reply; every other path gets a 404 with an
            // empty body.
            using var server = new LocalServer(call => call.PathAndQuery == "/status/mr"
                ? (200, "{\"status\":\"Warning\",\"publicUrl\":\"not a link\",\"messages\":[" +
                        "{\"locale\":\"en\",\"title\":\"Slow\",\"message\":\"first\"},null,{\"locale\":\"en\",\"title\":\"x\",\"message\":\"second\"}]," +
                        "\"scheduledMaintenance\":{\"scheduledFor\":\"2026-01-02T03:00:00Z\",\"scheduledUntil\":\"2026-01-02T04:00:00Z\"}}")
                : (404, ""));
            var facade = new MelralixStatusFacade(new MelralixStatusApiClient(new HttpClient()));

            // The request's BaseUrl and AppIdentifier produce the path the handler matches, here
            // /status/mr.
            var status = (await facade.GetMelralixStatus(new GetMelralixStatusRequest { AppIdentifier = "mr", BaseUrl = server.Url })).Status;

            Assert.Equal(Status.Warning, status.Status);
            // The publicUrl "not a link" comes back as null.
            Assert.Null(status.PublicUrl);
            // Of the three message entries, one null and two for "en", a single entry remains, and
            // it holds the first one.
            Assert.Equal("first", Assert.Single(status.Message).Value.Message);
            // The maintenance start 03:00Z reads back with Hour 3.
            Assert.Equal(3, status.ScheduledMaintenance.ScheduledFor.Hour);

            Assert.Null((await facade.GetMelralixStatus(new GetMelralixStatusRequest { AppIdentifier = "other", BaseUrl = server.Url })).Status);
            // A freshly released port has no listener, so this request fails to connect.
            Assert.Null((await facade.GetMelralixStatus(new GetMelralixStatusRequest { AppIdentifier = "mr", BaseUrl = "http://127.0.0.1:" + LocalServer.FreePort() + "/" })).Status);
        }
    }
}
