// Stand-in for the cloud services' storage: the in-memory state all the stand-in services share,
// parsed from seed.json, with the issued tokens and sessions and the helpers the handlers use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace CloudServices
{
    public class State
    {
        public static readonly JsonNodeOptions Options = new JsonNodeOptions { PropertyNameCaseInsensitive = true };

        public readonly object Gate = new object();
        public readonly JsonObject Comfort;
        public readonly JsonObject Security;
        public readonly JsonObject Status;
        public readonly JsonObject OpenWeatherMap;

        // Access token -> user id ("" for a client-credentials token); refresh token -> user id.
        public readonly Dictionary<string, string> AccessTokens = new Dictionary<string, string>();
        public readonly Dictionary<string, string> RefreshTokens = new Dictionary<string, string>();
        public readonly Dictionary<string, string> AccessOfRefresh = new Dictionary<string, string>();
        public readonly HashSet<string> Sessions = new HashSet<string>();
        public readonly HashSet<string> CommTasks = new HashSet<string>();
        private int _nextId = 1;

        public State(string seedJson)
        {
            var seed = JsonNode.Parse(seedJson, Options, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject();
            Comfort = seed["comfort"].AsObject();
            Security = seed["security"].AsObject();
            Status = seed["status"].AsObject();
            OpenWeatherMap = seed["openWeatherMap"].AsObject();
        }

        public string NextId() => (_nextId++).ToString();

        public static string NewToken() => Guid.NewGuid().ToString("N");

        public static IResult Json(JsonNode node, int status = 200) =>
            Results.Text(node == null ? "null" : node.ToJsonString(), "application/json", null, status);

        public static IResult Error(int status, string code, string message) =>
            Json(new JsonArray(new JsonObject { ["code"] = code, ["message"] = message }), status);

        public static async Task<JsonNode> Body(HttpContext context)
        {
            var text = await new StreamReader(context.Request.Body).ReadToEndAsync();
            // A form body (the security logout sends one) carries nothing the handlers read.
            var isJson = text.TrimStart().StartsWith("{") || text.TrimStart().StartsWith("[");
            return isJson ? JsonNode.Parse(text, Options) : new JsonObject(Options);
        }

        public static string Query(HttpContext context, string name) => context.Request.Query[name].ToString();

        public static string Route(HttpContext context, string name) => context.Request.RouteValues[name]?.ToString();

        public static string Text(JsonNode node) => node?.ToString();

        public static IEnumerable<JsonObject> Objects(JsonNode array) =>
            array == null ? Enumerable.Empty<JsonObject>() : array.AsArray().Where(x => x != null).Select(x => x.AsObject());

        /// <summary>
        /// Copies each named value that the request body carries (and that is not null) onto the target.
        /// </summary>
        public static void CopyPresent(JsonNode body, JsonObject target, params string[] names)
        {
            foreach (var name in names)
            {
                var value = body?[name];
                if (value != null) target[name] = value.DeepClone();
            }
        }
    }
}
