// Stand-in for the comfort web API (the server behind SharedConfig.WebAPIEndPoint that commands the
// heating controllers): only the emea/api/v1 and api/weather endpoints that the app's real facades
// call. Every answer is read from the seeded state, and each PUT changes that state; a command to a
// device answers 201 with a comm task id, and the comm task reads as succeeded. The account's
// locations are refused (403 LatestEulaNotAccepted) until the required EULA version is accepted.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using static CloudServices.State;

namespace CloudServices
{
    public static class ComfortApi
    {
        private static readonly string[] Days = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };

        public static void Map(WebApplication app, State state)
        {
            var comfort = state.Comfort;
            var account = comfort["account"].AsObject();
            var user = account["userAccount"].AsObject();

            // Every endpoint wants a bearer access token that the sign-in stand-in issued to the user.
            void On(string method, string path, Func<HttpContext, JsonNode, IResult> handler) =>
                app.MapMethods(path, new[] { method }, async (HttpContext context) =>
                {
                    var body = method == "PUT" || method == "POST" ? await Body(context) : null;
                    var header = context.Request.Headers.Authorization.ToString();
                    var token = header.Length > 7 && header.StartsWith("bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7) : "";
                    lock (state.Gate)
                    {
                        if (!state.AccessTokens.TryGetValue(token, out var userId) || userId == "")
                            return Json(new JsonObject { ["message"] = "Authorization has been denied for this request." }, 401);
                        var pathUser = Route(context, "userId") ?? Query(context, "userId");
                        if (!string.IsNullOrEmpty(pathUser) && pathUser != userId)
                            return Error(403, "Forbidden", "Not the signed-in user.");
                        return handler(context, body);
                    }
                });

            IResult CommTask()
            {
                var id = state.NextId();
                state.CommTasks.Add(id);
                return Json(new JsonObject { ["id"] = id }, 201);
            }

            JsonObject Location(string locationId) => Objects(comfort["locations"])
                .FirstOrDefault(l => Text(l["installationInfo"]["LocationInfo"]["LocationId"]) == locationId);

            JsonObject LocationInfo(JsonObject location)
            {
                var info = location["installationInfo"]["LocationInfo"].DeepClone().AsObject();
                info["LocationOwner"] = user.DeepClone();
                return info;
            }

            // A location part ("installationInfo" or "status") without its control systems unless asked for.
            JsonNode Part(JsonObject location, string part, HttpContext context)
            {
                if (part == "status") FollowSchedules();
                var copy = location[part].DeepClone().AsObject();
                if (part == "installationInfo") copy["LocationInfo"] = LocationInfo(location);
                if (!string.Equals(Query(context, "includeTemperatureControlSystems"), "true", StringComparison.OrdinalIgnoreCase))
                    foreach (var gateway in Objects(copy["Gateways"])) gateway.Remove("TemperatureControlSystems");
                return copy;
            }

            System.Collections.Generic.IEnumerable<JsonObject> Systems(string part) => Objects(comfort["locations"])
                .SelectMany(l => Objects(l[part]["Gateways"])).SelectMany(g => Objects(g["TemperatureControlSystems"]));
            JsonObject Zone(string part, string zoneId) => Systems(part).SelectMany(s => Objects(s["Zones"]))
                .FirstOrDefault(z => Text(z["ZoneId"]) == zoneId);
            JsonObject Dhw(string part, string dhwId) => Systems(part).Select(s => s["DHW"] as JsonObject)
                .FirstOrDefault(d => d != null && Text(d["DhwId"]) == dhwId);

            // The value (zone "Temperature" or hot water "DhwState") of the switchpoint in force now.
            JsonNode Scheduled(string id, string valueName)
            {
                var now = DateTime.Now;
                for (var back = 0; back < 8; back++)
                {
                    var day = ((int)now.AddDays(-back).DayOfWeek + 6) % 7;
                    var point = Objects(comfort["schedules"][id]?["DailySchedules"])
                        .Where(d => DayIndex(d["DayOfWeek"]) == day).SelectMany(d => Objects(d["Switchpoints"]))
                        .Where(p => back > 0 || TimeSpan.Parse(Text(p["TimeOfDay"])) <= now.TimeOfDay)
                        .OrderBy(p => TimeSpan.Parse(Text(p["TimeOfDay"]))).LastOrDefault();
                    if (point != null) return point[valueName]?.DeepClone();
                }
                return null;
            }

            void SetZoneTarget(JsonObject zone, JsonNode value, JsonNode mode, JsonNode until)
            {
                zone["HeatSetpointStatus"] = new JsonObject { ["TargetTemperature"] = value?.DeepClone(), ["SetpointMode"] = mode?.DeepClone(), ["Until"] = until?.DeepClone() };
                zone["SetpointStatus"] = new JsonObject { ["TargetHeatTemperature"] = value?.DeepClone(), ["SetpointMode"] = mode?.DeepClone(), ["Until"] = until?.DeepClone() };
            }

            // Zones and hot water that follow their schedule take the switchpoint in force now.
            void FollowSchedules()
            {
                foreach (var zone in Systems("status").SelectMany(s => Objects(s["Zones"])).Where(z => Follows(z["HeatSetpointStatus"]?["SetpointMode"])))
                    SetZoneTarget(zone, Scheduled(Text(zone["ZoneId"]), "Temperature"), zone["HeatSetpointStatus"]["SetpointMode"], null);
                foreach (var dhw in Systems("status").Select(s => s["DHW"]).Where(d => d != null && DhwFollows(d["StateStatus"]?["Mode"])))
                    dhw["StateStatus"]["State"] = Scheduled(Text(dhw["DhwId"]), "DhwState");
            }

            IResult PutSetpoint(HttpContext context, JsonNode body)
            {
                var zone = Zone("status", Route(context, "zoneId"));
                if (zone == null) return Error(404, "ZoneNotFound", "No such zone.");
                var mode = body["SetpointMode"] ?? JsonValue.Create(0);
                var value = Follows(mode) ? Scheduled(Route(context, "zoneId"), "Temperature") : body["HeatSetpointValue"];
                SetZoneTarget(zone, value, mode, body["TimeUntil"]);
                return CommTask();
            }

            // User account, password, EULA, login agreements and vendor data.
            On("GET", "/emea/api/v1/userAccount", (c, b) => Json(user));
            On("PUT", "/emea/api/v1/userAccount", (c, b) =>
            {
                CopyPresent(b, user, "Username", "Firstname", "Lastname", "StreetAddress", "City", "Postcode", "Country", "Language");
                return Results.NoContent();
            });
            On("PUT", "/emea/api/v1/userAccount/{userId}/password", (c, b) =>
            {
                if (Text(b["OldPassword"]) != Text(account["password"])) return Error(400, "InvalidPassword", "The old password is wrong.");
                account["password"] = Text(b["NewPassword"]);
                return Results.NoContent();
            });
            On("GET", "/emea/api/v1/userAccount/{userId}/eula", (c, b) => Json(account["eula"]));
            On("POST", "/emea/api/v1/userAccount/{userId}/eula", (c, b) =>
            {
                account["eula"]["AcceptedEulas"].AsArray().Add(new JsonObject { ["EulaVersion"] = b["EulaVersion"]?.DeepClone(), ["AcceptanceDate"] = DateTime.UtcNow.ToString("o") });
                return Results.StatusCode(201);
            });
            On("DELETE", "/emea/api/v1/userAccount/{userId}/eula", (c, b) =>
            {
                account["eula"]["AcceptedEulas"] = new JsonArray();
                return Results.StatusCode(201);
            });
            On("GET", "/emea/api/v1/userAccount/{userId}/agreements", (c, b) => Json(account["agreements"]));
            On("PUT", "/emea/api/v1/userAccount/{userId}/agreements", (c, b) =>
            {
                CopyPresent(b, account["agreements"].AsObject(), "MarketingCommunicationAllowed", "PersonalInformation3RdParties");
                return Results.NoContent();
            });

            JsonObject VendorItem(string prefix, string key) => Objects(account["vendorData"])
                .FirstOrDefault(v => Text(v["VendorPrefix"]) == prefix && Text(v["Key"]) == key);
            JsonObject VendorAnswer(JsonObject item) => new JsonObject { ["UserId"] = user["UserId"].DeepClone(), ["VendorPrefix"] = item["VendorPrefix"].DeepClone(), ["Key"] = item["Key"].DeepClone(), ["Value"] = item["Value"].DeepClone() };
            On("GET", "/emea/api/v1/userAccount/{userId}/vendorData", (c, b) =>
            {
                if (string.IsNullOrEmpty(Query(c, "key")))
                    return Json(new JsonArray(Objects(account["vendorData"]).Where(v => Text(v["VendorPrefix"]) == Query(c, "vendorPrefix")).Select(v => (JsonNode)VendorAnswer(v)).ToArray()));
                var item = VendorItem(Query(c, "vendorPrefix"), Query(c, "key"));
                return item == null ? Error(404, "VendorDataNotFound", "No such key.") : Json(VendorAnswer(item));
            });
            On("PUT", "/emea/api/v1/userAccount/{userId}/vendorData", (c, b) =>
            {
                var item = VendorItem(Text(b["VendorPrefix"]), Text(b["Key"]));
                if (item == null) account["vendorData"].AsArray().Add(item = new JsonObject { ["VendorPrefix"] = Text(b["VendorPrefix"]), ["Key"] = Text(b["Key"]) });
                item["Value"] = Text(b["Value"]);
                return Results.NoContent();
            });
            On("DELETE", "/emea/api/v1/userAccount/{userId}/vendorData", (c, b) =>
            {
                var item = VendorItem(Query(c, "vendorPrefix"), Query(c, "key"));
                if (item == null) return Error(404, "VendorDataNotFound", "No such key.");
                account["vendorData"].AsArray().Remove(item);
                return Results.NoContent();
            });

            // Locations, their installation info, status, gateways and notification settings.
            On("GET", "/emea/api/v1/location", (c, b) =>
            {
                if (string.IsNullOrEmpty(Query(c, "locationId")))
                    return Json(new JsonArray(Objects(comfort["locations"]).Select(l => (JsonNode)LocationInfo(l)).ToArray()));
                var location = Location(Query(c, "locationId"));
                return location == null ? Error(404, "LocationNotFound", "No such location.") : Json(LocationInfo(location));
            });
            On("PUT", "/emea/api/v1/location", (c, b) =>
            {
                var location = Location(Query(c, "locationId"));
                if (location == null) return Error(404, "LocationNotFound", "No such location.");
                var info = location["installationInfo"]["LocationInfo"].AsObject();
                CopyPresent(b, info, "Name", "StreetAddress", "City", "Country", "Postcode", "LocationType", "UseDaylightSaveSwitching");
                var timeZone = Objects(comfort["timeZones"]).FirstOrDefault(t => b["TimeZone"] != null && Text(t["TimeZoneId"]) == Text(b["TimeZone"]));
                if (timeZone != null) info["TimeZone"] = timeZone.DeepClone();
                return Results.NoContent();
            });
            On("GET", "/emea/api/v1/location/installationInfo", (c, b) =>
                Objects(account["eula"]["AcceptedEulas"]).All(e => e["EulaVersion"].GetValue<int>() < account["eula"]["RequiredEulaVersion"].GetValue<int>())
                    ? Error(403, "LatestEulaNotAccepted", "The latest EULA is not accepted.") : Json(new JsonArray(Objects(comfort["locations"]).Select(l => Part(l, "installationInfo", c)).ToArray())));
            On("GET", "/emea/api/v1/location/{locationId}/installationInfo", (c, b) =>
            {
                var location = Location(Route(c, "locationId"));
                return location == null ? Error(404, "LocationNotFound", "No such location.") : Json(Part(location, "installationInfo", c));
            });
            On("GET", "/emea/api/v1/location/{locationId}/status", (c, b) =>
            {
                var location = Location(Route(c, "locationId"));
                return location == null ? Error(404, "LocationNotFound", "No such location.") : Json(Part(location, "status", c));
            });
            On("GET", "/emea/api/v1/gateway", (c, b) =>
            {
                var location = Location(Query(c, "locationId"));
                if (location == null) return Error(404, "LocationNotFound", "No such location.");
                return Json(new JsonArray(Objects(location["installationInfo"]["Gateways"]).Select(g => g["GatewayInfo"].DeepClone()).ToArray()));
            });
            On("GET", "/emea/api/v1/location/{locationId}/notificationSettings", (c, b) =>
            {
                var location = Location(Route(c, "locationId"));
                return location == null ? Error(404, "LocationNotFound", "No such location.") : Json(location["notificationSettings"]);
            });
            On("PUT", "/emea/api/v1/location/{locationId}/notificationSettings/{setting}", (c, b) =>
            {
                var settings = Location(Route(c, "locationId"))?["notificationSettings"]?.AsObject();
                if (settings == null) return Error(404, "LocationNotFound", "No such location.");
                var name = Route(c, "setting");
                if (name == "emails") CopyPresent(b, settings, "Emails");
                else
                {
                    var key = name == "commTaskFailure" ? "CommTaskFailures" : name == "gatewayLost" ? "GatewayLost" : name == "systemLost" ? "SystemLost" : name == "thermostatAlerts" ? "ThermostatAlerts" : null;
                    if (key == null) return Error(404, "SettingNotFound", "No such setting.");
                    CopyPresent(b, settings[key].AsObject(), "Enabled", "DelayMinutes");
                }
                return Results.NoContent();
            });

            // Commands to the controllers: set-points, zone names, system mode, hot water, schedules.
            On("PUT", "/emea/api/v1/temperatureZone/{zoneId}/heatSetpoint", PutSetpoint);
            On("PUT", "/emea/api/v1/temperatureZone/{zoneId}/singleSetpoint", PutSetpoint);
            On("PUT", "/emea/api/v1/temperatureZone/{zoneId}/name", (c, b) =>
            {
                var zones = new[] { Zone("status", Route(c, "zoneId")), Zone("installationInfo", Route(c, "zoneId")) };
                if (zones[0] == null) return Error(404, "ZoneNotFound", "No such zone.");
                foreach (var zone in zones.Where(z => z != null)) zone["Name"] = Text(b["NewZoneName"]);
                return CommTask();
            });
            On("PUT", "/emea/api/v1/temperatureControlSystem/{systemId}/mode", (c, b) =>
            {
                var system = Systems("status").FirstOrDefault(s => Text(s["SystemId"]) == Route(c, "systemId"));
                if (system == null) return Error(404, "SystemNotFound", "No such system.");
                system["SystemModeStatus"] = new JsonObject { ["Mode"] = b["SystemMode"]?.DeepClone(), ["TimeUntil"] = b["TimeUntil"]?.DeepClone(), ["IsPermanent"] = b["Permanent"]?.GetValue<bool>() ?? true };
                return CommTask();
            });
            On("PUT", "/emea/api/v1/domesticHotWater/{dhwId}/state", (c, b) =>
            {
                var dhw = Dhw("status", Route(c, "dhwId"));
                if (dhw == null) return Error(404, "DhwNotFound", "No such hot water.");
                var mode = b["Mode"] ?? JsonValue.Create(0);
                var value = DhwFollows(mode) ? Scheduled(Route(c, "dhwId"), "DhwState") : b["State"]?.DeepClone();
                dhw["StateStatus"] = new JsonObject { ["State"] = value, ["Mode"] = mode.DeepClone(), ["Until"] = b["UntilTime"]?.DeepClone() };
                return CommTask();
            });
            foreach (var device in new[] { "temperatureZone/{zoneId}", "domesticHotWater/{dhwId}" })
            {
                On("GET", $"/emea/api/v1/{device}/schedule", (c, b) =>
                {
                    var schedule = comfort["schedules"][Route(c, "zoneId") ?? Route(c, "dhwId")];
                    return schedule == null ? Error(404, "ScheduleNotFound", "No such schedule.") : Json(schedule);
                });
                On("PUT", $"/emea/api/v1/{device}/schedule", (c, b) =>
                {
                    var id = Route(c, "zoneId") ?? Route(c, "dhwId");
                    if (comfort["schedules"][id] == null) return Error(404, "ScheduleNotFound", "No such schedule.");
                    comfort["schedules"][id] = new JsonObject
                    {
                        ["DailySchedules"] = new JsonArray(Objects(b["DailySchedules"]).Select(d => (JsonNode)new JsonObject
                        {
                            ["DayOfWeek"] = d["DayOfWeek"]?.DeepClone(),
                            ["Switchpoints"] = new JsonArray(Objects(d["Switchpoints"]).Select(p => (JsonNode)(id == Route(c, "dhwId")
                                ? new JsonObject { ["DhwState"] = p["DhwState"]?.DeepClone(), ["TimeOfDay"] = p["TimeOfDay"]?.DeepClone() }
                                : new JsonObject { ["Temperature"] = (p["TargetTemperature"] ?? p["HeatSetpoint"])?.DeepClone(), ["HeatSetpoint"] = p["HeatSetpoint"]?.DeepClone(), ["TimeOfDay"] = p["TimeOfDay"]?.DeepClone() })).ToArray())
                        }).ToArray())
                    };
                    return CommTask();
                });
            }
            On("GET", "/emea/api/v1/commtasks", (c, b) => state.CommTasks.Contains(Query(c, "commTaskId"))
                ? Json(new JsonObject { ["CommtaskId"] = Query(c, "commTaskId"), ["State"] = "Succeeded" })
                : Error(404, "CommTaskNotFound", "No such comm task."));
            On("GET", "/emea/api/v1/timezones", (c, b) => Json(comfort["timeZones"]));

            // The web API's weather for a location (current conditions and a daily forecast from today on).
            On("GET", "/api/weather/currentweather", (c, b) =>
            {
                var weather = comfort["weather"][Query(c, "locationId")];
                return weather == null ? Error(404, "LocationNotFound", "No weather for this location.") : Json(weather["current"]);
            });
            On("GET", "/api/weather/dailyforecast", (c, b) =>
            {
                var weather = comfort["weather"][Query(c, "locationId")];
                if (weather == null) return Error(404, "LocationNotFound", "No weather for this location.");
                var days = int.TryParse(Query(c, "days"), out var n) ? n : 6;
                var forecasts = Objects(weather["forecasts"]).Take(days).Select((f, i) =>
                {
                    var copy = f.DeepClone().AsObject();
                    copy["Date"] = DateTime.Today.AddDays(i).ToString("yyyy-MM-dd'T'00:00:00");
                    return (JsonNode)copy;
                });
                return Json(new JsonArray(forecasts.ToArray()));
            });
        }

        /// <summary>
        /// True when an enum value, sent as its number or its name, is the given member.
        /// </summary>
        private static bool Is(JsonNode value, int number, string name) =>
            value != null && (value.GetValueKind() == System.Text.Json.JsonValueKind.Number ? value.GetValue<int>() == number : string.Equals(Text(value), name, StringComparison.OrdinalIgnoreCase));

        // A zone follows its schedule in mode FollowSchedule (0) or FollowingSchedule (4), the one the app sends and reads.
        private static bool Follows(JsonNode mode) => Is(mode, 0, "FollowSchedule") || Is(mode, 4, "FollowingSchedule");

        // Hot water follows its schedule in FollowSchedule (0) or TemporaryOverrideUntilNextSchedule (4), the one the app sends and reads.
        private static bool DhwFollows(JsonNode mode) => Is(mode, 0, "FollowSchedule") || Is(mode, 4, "TemporaryOverrideUntilNextSchedule");

        private static int DayIndex(JsonNode day) =>
            day == null ? -1 : day.GetValueKind() == System.Text.Json.JsonValueKind.Number ? day.GetValue<int>() : Array.IndexOf(Days, Text(day));
    }
}
