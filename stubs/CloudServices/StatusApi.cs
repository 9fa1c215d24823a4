// Stand-in for the service status API (the server behind SharedConfig.StatusAPIEndPoint): GET
// status/{appIdentifier} answers the status held in the seed's "status" part, whatever the app id.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace CloudServices
{
    public static class StatusApi
    {
        public static void Map(WebApplication app, State state)
        {
            app.MapGet("/status/{appIdentifier}", (HttpContext context) =>
            {
                lock (state.Gate) return State.Json(state.Status);
            });
        }
    }
}
