// Stand-in for the sign-in (OAuth) service: OAuth/Token with the password, refresh_token and
// client_credentials grants (the app never calls OAuth/Revoke: logging out only deletes its own
// copy). It checks the seed account's user name and password, hands out random tokens and keeps
// them until they are refreshed. While the seed's comfort part says "maintenance": true, every
// token request is answered 503 (service unavailable).
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace CloudServices
{
    public static class SignInService
    {
        public static void Map(WebApplication app, State state)
        {
            app.MapPost("/OAuth/Token", async (HttpContext context) =>
            {
                var form = await context.Request.ReadFormAsync();
                // Only the "Basic " prefix is checked here; the client id and secret after it are
                // never compared, so any client is accepted, whereas an OAuth 2.0 token endpoint
                // authenticates the client it names.
                if (!context.Request.Headers.Authorization.ToString().StartsWith("Basic "))
                    return OAuthError("invalid_client");

                lock (state.Gate)
                {
                    if (state.Comfort["maintenance"]?.GetValue<bool>() == true)
                        return Results.StatusCode(503);
                    var account = state.Comfort["account"];
                    var userId = State.Text(account["userAccount"]["UserId"]);
                    switch (form["grant_type"].ToString())
                    {
                        case "password":
                            if (form["Username"].ToString() != State.Text(account["userAccount"]["Username"]) ||
                                form["Password"].ToString() != State.Text(account["password"]))
                                return OAuthError("invalid_grant");
                            return Issue(state, userId, true);
                        case "refresh_token":
                            var refreshToken = form["refresh_token"].ToString();
                            if (!state.RefreshTokens.TryGetValue(refreshToken, out var owner))
                                return OAuthError("invalid_grant");
                            Forget(state, refreshToken);
                            return Issue(state, owner, true);
                        case "client_credentials":
                            return Issue(state, "", false);
                        default:
                            return OAuthError("unsupported_grant_type");
                    }
                }
            });
        }

        private static IResult Issue(State state, string userId, bool withRefresh)
        {
            var accessToken = State.NewToken();
            state.AccessTokens[accessToken] = userId;
            var answer = new JsonObject
            {
                ["access_token"] = accessToken,
                ["token_type"] = "bearer",
                ["expires_in"] = "1800",
            };
            if (withRefresh)
            {
                var refreshToken = State.NewToken();
                state.RefreshTokens[refreshToken] = userId;
                state.AccessOfRefresh[refreshToken] = accessToken;
                answer["refresh_token"] = refreshToken;
            }
            return State.Json(answer);
        }

        private static void Forget(State state, string refreshToken)
        {
            if (state.AccessOfRefresh.TryGetValue(refreshToken, out var accessToken)) state.AccessTokens.Remove(accessToken);
            state.AccessOfRefresh.Remove(refreshToken);
            state.RefreshTokens.Remove(refreshToken);
        }

        private static IResult OAuthError(string error) => State.Json(new JsonObject { ["error"] = error }, 400);
    }
}
