// Stand-in for the security API (the server behind SharedConfig.TcAuthEndPoint that commands the
// alarm panel): session sign-in and logout, account details, services, panel status and
// arm/partial arm/disarm commands, panel logs, cameras with their picture sets and pictures, and
// taking a new picture set. Paths are the ones the security API wrapper builds; state comes from
// the seed's "security" part. A wrong user name or password is answered as the security
// authorisation facade reads it: 200 with Message "login.error.authentication.failed", Code 3.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using static CloudServices.State;

namespace CloudServices
{
    public static class SecurityApi
    {
        // Panel status command results: the error code a completed status command carries.
        private static readonly Dictionary<string, int> ArmCodes = new Dictionary<string, int> { ["disarm"] = 100, ["arm"] = 101, ["partialArm"] = 102 };

        public static void Map(WebApplication app, State state)
        {
            var security = state.Security;
            var commands = new HashSet<int>();

            app.MapPost("/domoweb/security/authenticate", (HttpContext context) =>
            {
                var header = context.Request.Headers.Authorization.ToString();
                var parts = header.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(':') : new string[0];
                lock (state.Gate)
                {
                    if (parts.Length < 2 || parts[0] != Text(security["username"]) || parts[1] != Text(security["password"]))
                        return Json(new JsonObject { ["Message"] = "login.error.authentication.failed", ["Code"] = 3 });
                    var answer = security["authentication"].DeepClone().AsObject();
                    answer["SessionToken"] = NewToken();
                    state.Sessions.Add(Text(answer["SessionToken"]));
                    return Json(answer);
                }
            });

            // Every other endpoint wants a live session token.
            void On(string method, string path, Func<HttpContext, JsonNode, IResult> handler) =>
                app.MapMethods(path, new[] { method }, async (HttpContext context) =>
                {
                    var body = method == "PUT" || method == "POST" ? await Body(context) : null;
                    lock (state.Gate)
                    {
                        if (!state.Sessions.Contains(context.Request.Headers["x-session-token"].ToString()))
                            return Json(new JsonObject { ["message"] = "domoweb.error.session.expired" }, 403);
                        return handler(context, body);
                    }
                });

            void Log(string message, string icon, string pictureLinkId)
            {
                var logs = security["logs"].AsArray();
                var id = logs.Count == 0 ? 1 : Objects(logs).Max(l => l["LogId"].GetValue<int>()) + 1;
                logs.Add(new JsonObject { ["LogId"] = id, ["LogMessage"] = message, ["LogTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["IconName"] = icon, ["PictureLinkId"] = pictureLinkId });
            }

            IResult Started(string messageKey)
            {
                var id = int.Parse(state.NextId());
                commands.Add(id);
                return Json(new JsonObject { ["id"] = id, ["statusCode"] = 0, ["errorCode"] = 0, ["messageKey"] = messageKey });
            }

            JsonObject Camera(string serial) => Objects(security["devices"])
                .FirstOrDefault(d => Objects(d["Attributes"]["Attributes"]).Any(a => Text(a["Name"]) == "serial" && Text(a["Value"]) == serial));
            IEnumerable<JsonObject> Sets(string cameraId) => Objects(security["pictureSets"]).Where(s => Text(s["CameraId"]) == cameraId);

            On("POST", "/domoweb/security/logout", (c, b) =>
            {
                state.Sessions.Remove(c.Request.Headers["x-session-token"].ToString());
                return Json(new JsonObject { ["message"] = "Success" });
            });
            On("GET", "/domoweb/accounts/details", (c, b) => Json(security["authentication"]["Panel"]["Account"]));
            On("GET", "/domoweb/services", (c, b) => Json(new JsonObject { ["Service"] = security["services"].DeepClone() }));

            // Panel status: the status command starts, and its status reads the current arm state.
            On("PUT", "/domoweb/panel/commands/status", (c, b) => Started("status"));
            On("GET", "/domoweb/panel/commands/{command}/{id:int}/status", (c, b) =>
            {
                if (!commands.Contains(int.Parse(Route(c, "id")))) return Json(new JsonObject { ["code"] = 0, ["message"] = "command not found" }, 404);
                return Json(new JsonObject { ["id"] = int.Parse(Route(c, "id")), ["statusCode"] = 2, ["errorCode"] = ArmCodes[Text(security["armState"])] });
            });
            On("PUT", "/domoweb/panel/commands/{command}", (c, b) =>
            {
                var command = Route(c, "command");
                if (!ArmCodes.ContainsKey(command)) return Json(new JsonObject { ["code"] = 0, ["message"] = "unknown command" }, 404);
                security["armState"] = command;
                Log(command, command, "0");
                return Started(command);
            });
            On("GET", "/domoweb/panel/logs", (c, b) =>
            {
                var logs = Objects(security["logs"]).Reverse()
                    .Where(l => Query(c, "filter") != "home.events.filter.video.clip" || Text(l["PictureLinkId"]) != "0");
                var start = int.TryParse(Query(c, "startIndex"), out var s) ? s : 0;
                var lines = int.TryParse(Query(c, "lines"), out var n) ? n : 50;
                var page = logs.Skip(start).Take(lines).Select(l => l.DeepClone()).ToArray();
                return Json(new JsonObject { ["LogDataList"] = new JsonArray(page), ["LogList"] = null, ["LastLogId"] = page.Length == 0 ? 0 : page.Last()["LogId"].GetValue<int>() });
            });

            // Cameras, their picture sets and pictures.
            On("GET", "/domoweb/devices", (c, b) => Json(new JsonObject { ["Device"] = security["devices"].DeepClone() }));
            On("GET", "/domoweb/cameras/{id}/pictures", (c, b) => Json(new JsonObject
            {
                ["PictureSet"] = new JsonArray(Sets(Route(c, "id")).Where(s => Query(c, "setId") == "" || Text(s["SetId"]) == Query(c, "setId")).Select(s => s.DeepClone()).ToArray())
            }));
            On("GET", "/domoweb/cameras/{id}/pictures/latestSet", (c, b) =>
            {
                var latest = Sets(Route(c, "id")).Select(s => s["SetId"].GetValue<int>()).DefaultIfEmpty(-1).Max();
                return Json(new JsonObject { ["Code"] = 1, ["Message"] = latest.ToString() });
            });
            On("GET", "/domoweb/pictures/{name}", (c, b) =>
            {
                var image = security["images"][Route(c, "name")];
                return image == null ? Json(new JsonObject { ["code"] = 0, ["message"] = "picture not found" }, 404) : Results.Bytes(Convert.FromBase64String(Text(image)), "image/png");
            });
            On("DELETE", "/domoweb/pictures/sets/{setId}", (c, b) =>
            {
                var set = Objects(security["pictureSets"]).FirstOrDefault(s => Text(s["SetId"]) == Route(c, "setId"));
                if (set == null) return Json(new JsonObject { ["code"] = 0, ["message"] = "set not found" }, 404);
                foreach (var picture in Objects(set["Picture"])) security["images"].AsObject().Remove(Text(picture["Name"]));
                security["pictureSets"].AsArray().Remove(set);
                return Json(new JsonObject { ["code"] = 1, ["message"] = "Success" });
            });
            // Taking a picture set: the camera's newest picture stands in for the new shot.
            On("PUT", "/domoweb/panel/commands/pictureSet", (c, b) =>
            {
                var camera = Camera(Text(b["value"]));
                if (camera == null) return Json(new JsonObject { ["code"] = 0, ["message"] = "camera not found" }, 404);
                var cameraId = Text(camera["Id"]);
                var setId = Objects(security["pictureSets"]).Select(s => s["SetId"].GetValue<int>()).DefaultIfEmpty(0).Max() + 1;
                var newest = Sets(cameraId).SelectMany(s => Objects(s["Picture"])).LastOrDefault();
                var name = $"{Text(b["value"])}_{setId}.png";
                security["images"][name] = newest == null ? "" : Text(security["images"][Text(newest["Name"])]);
                var shotDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                security["pictureSets"].AsArray().Add(new JsonObject
                {
                    ["CameraId"] = camera["Id"].DeepClone(), ["SetId"] = setId, ["Label"] = "", ["PirIndex"] = 0, ["ShotDate"] = shotDate,
                    ["Picture"] = new JsonArray(new JsonObject
                    {
                        ["Id"] = setId, ["Name"] = name, ["ShotDate"] = shotDate, ["IsShotDateUsed"] = true, ["Size"] = 0, ["Source"] = "",
                        ["FriendlyName"] = name, ["Timestamp"] = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), ["RequestId"] = 0
                    })
                });
                Log("pictureSet", "camera", setId.ToString());
                return Started("pictureSet");
            });
            On("GET", "/domoweb/panel/commands/pictureSet/{id:int}/status", (c, b) => commands.Contains(int.Parse(Route(c, "id")))
                ? Json(new JsonObject { ["id"] = int.Parse(Route(c, "id")), ["statusCode"] = 2, ["errorCode"] = 0 })
                : Json(new JsonObject { ["code"] = 0, ["message"] = "command not found" }, 404));
        }
    }
}
