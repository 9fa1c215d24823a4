/*
 * Runs the real data-service facades over Fake<T> proxies of the cloud API interfaces and checks
 * what they make of the API's replies. Each handler returns REST replies built by Reply from a
 * status code and a JSON body, sometimes changing with a call counter, so one test can see a 401
 * followed by a retry. The tests cover error-code mapping, token renewal after a 401, schedule
 * mapping, the quick-action dropdown, a link write guarded by a failed read, and system-mode
 * conversion. All tests share one status facade, and the static platform setting is set only while
 * it is still Unknown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ExternalConfigurations;
using Honeywell.DataServices.Common.Facades.Models;
using Jallavik.AuthorisationApi;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Lantalia.AppFacade;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using Melralix.Status.Facade.Interfaces;
using Melralix.Status.Facade.Interfaces.Models;
using Melralix.Status.Facade.Models;
using RestSharp.Shim;
using Xunit;
using QuickActionType = Lantalia.DataServices.Facades.Models.Enums.QuickActionType;
using SystemMode = RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums.TemperatureControlSystemMode;

namespace Tests.Facades
{
    /// <summary>
    /// The real facades over fakes of the cloud API wrapper: what they make of its replies.
    /// </summary>
    public class LantaliaFacadeTests
    {
        /// <summary>
        /// One instance, so the tests can check with Assert.Same that a facade passes it through.
        /// </summary>
        private static readonly MelralixStatus ServiceStatus = new MelralixStatus();

        /// <summary>
        /// Every call returns a completed task carrying ServiceStatus.
        /// </summary>
        private static readonly IMelralixStatusFacade StatusFacade =
            Fake<IMelralixStatusFacade>.Of((m, a) => Task.FromResult(new GetMelralixStatusResponse { Status = ServiceStatus }));

        /// <summary>
        /// A completed reply with the given status code; the body defaults to empty for replies
        /// whose content is not read.
        /// </summary>
        private static Task<IRestResponse> Reply(int status, string content = "") =>
            Task.FromResult<IRestResponse>(new RestResponse { StatusCode = status, Content = content });

        [Fact]
        public async Task SignInWithWrongCredentialsReportsInvalidCredentialsAndTheServiceStatus()
        {
            // Platform is static and shared, so it is only set here if no other code has set it
            // yet.
            if (SharedConfig.Platform == PlatformType.Unknown)
                SharedConfig.Platform = PlatformType.Android;
            // Every call on the API returns 400 with an invalid_grant body.
            var api = Fake<IAuthorisationApi>.Of((m, a) => Reply(400, "{\"error\":\"invalid_grant\"}"));

            var result = await new AuthorisationFacade(api, null, null, StatusFacade).GetRefreshAndAccessTokensFromCredentials("user", "wrong");

            Assert.Equal(ResponseStatus.Failure, result.Status);
            // The 400 invalid_grant reply maps to Invalid_credentials.
            Assert.Equal(ErrorCode.Invalid_credentials, result.ErrorResponse.Single().Code);
            Assert.Same(ServiceStatus, result.MelralixStatus);
        }

        [Fact]
        public async Task WeekScheduleRenewsAnExpiredTokenAndMapsTheSwitchPoints()
        {
            var installationCalls = 0;
            // The first call gets 401; the retry gets one zone, z1, allowing up to six switch
            // points per day.
            var installation = Fake<ILocationInstallationInfoApi>.Of((m, a) =>
                ++installationCalls == 1 ? Reply(401) : Reply(200,
                    "{\"Gateways\":[{\"TemperatureControlSystems\":[{\"Zones\":[{\"ZoneId\":\"z1\",\"Name\":\"Lounge\"," +
                    "\"ScheduleCapabilities\":{\"MinSwitchpointsPerDay\":1,\"MaxSwitchpointsPerDay\":6}}]}]}]}"));
            // Only Monday is in the reply, and its second switch point has no HeatSetpoint.
            var zoneSchedules = Fake<ITemperatureZoneScheduleApi>.Of((m, a) => Reply(200,
                "{\"DailySchedules\":[{\"DayOfWeek\":\"Monday\",\"Switchpoints\":[" +
                "{\"HeatSetpoint\":21.5,\"TimeOfDay\":\"06:30:00\"},{\"TimeOfDay\":\"22:00:00\"}]}]}"));
            var authorisation = Fake<IAuthorisationFacade>.Of((m, a) => Task.FromResult(new ResponseData<RefreshAuthorisationResponse>
            {
                Status = ResponseStatus.Success,
                Content = new RefreshAuthorisationResponse { AccessToken = "new-access", RefreshToken = "new-refresh" }
            }));
            var facade = new SchedulingFacade(new SerialisationService(), zoneSchedules, null, null, installation, authorisation, StatusFacade);

            var result = await facade.GetLocationWeekSchedule(new LocationWeekScheduleRequest { LocationId = "l1", AccessToken = "old", RefreshToken = "r" });

            // Two calls: the 401 led to a token renewal and then one retry.
            Assert.Equal(2, installationCalls);
            Assert.True(result.IsReauthenticated);
            Assert.Equal("new-access", result.ReauthenticatedAccessToken);
            var zone = result.Content.ZoneSchedules.Single();
            Assert.Equal(6, zone.ScheduleMaxSetPoints);
            // Seven days come back although the reply named only Monday.
            Assert.Equal(7, zone.DailySchedules.Count);
            var monday = zone.DailySchedules.Single(x => x.DayOfWeek == DayOfWeek.Monday);
            // Only the 06:30 point with a HeatSetpoint is left; the 22:00 point without one is not
            // in the result.
            var point = monday.SwitchPoints.Single();
            Assert.Equal(21.5m, point.HeatSetpoint);
            Assert.Equal(new TimeSpan(6, 30, 0), point.TimeOfDay);
            // A day missing from the reply comes back with no switch points.
            Assert.Empty(zone.DailySchedules.Single(x => x.DayOfWeek == DayOfWeek.Sunday).SwitchPoints);
        }

        /// <summary>
        /// A home's quick-action option carries the id of the system that qualifies it, here on
        /// its second gateway.
        /// </summary>
        [Fact]
        public async Task AQuickActionLocationOptionCarriesTheQualifyingSystemsId()
        {
            // Two gateways, each with one system and six allowed modes; the systems differ only in
            // id and model type.
            var installation = Fake<ILocationInstallationInfoApi>.Of((m, a) => Reply(200,
                "[{\"LocationInfo\":{\"Name\":\"Home\"},\"Gateways\":[" +
                "{\"TemperatureControlSystems\":[{\"SystemId\":\"7001\",\"ModelType\":\"EvoTouch\",\"AllowedSystemModes\":[{},{},{},{},{},{}]}]}," +
                "{\"TemperatureControlSystems\":[{\"SystemId\":\"7002\",\"ModelType\":\"RoundModulation\",\"AllowedSystemModes\":[{},{},{},{},{},{}]}]}]}]"));

            var result = await new IftttFacade(new SerialisationService(), installation).QuickActionLocationsDropdown(
                new QuickActionLocationsDropdownRequest { UserId = "u1", HeatingSystemType = Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.Zone });

            // One option for the location, labelled with its name, with the qualifying system's id
            // as its value.
            var option = Assert.Single(result.Content.DropdownOptions);
            Assert.Equal("Home", option.label);
            Assert.Equal("7002", option.value);
        }

        /// <summary>
        /// The location refresh: when the installation call renews the tokens and then fails, the
        /// renewed tokens and that call's error come back.
        /// </summary>
        [Fact]
        public async Task LocationRefreshReturnsTokensRenewedByTheInstallationCallAndItsError()
        {
            if (SharedConfig.Platform == PlatformType.Unknown)
                SharedConfig.Platform = PlatformType.Android;
            var installationCalls = 0;
            var status = Fake<ILocationStatusApi>.Of((m, a) => Reply(200, "{}"));
            // The first installation call gets 401, which renews the tokens; the retry gets 503.
            var installation = Fake<ILocationInstallationInfoApi>.Of((m, a) => ++installationCalls == 1 ? Reply(401) : Reply(503));
            var authorisation = Fake<IAuthorisationFacade>.Of((m, a) => Task.FromResult(new ResponseData<RefreshAuthorisationResponse>
            {
                Status = ResponseStatus.Success,
                Content = new RefreshAuthorisationResponse { AccessToken = "new-access", RefreshToken = "new-refresh" }
            }));
            var facade = new LocationFacade(status, null, new SerialisationService(), null, null, null, null, null, installation, null, null, authorisation, StatusFacade);

            var result = await facade.LocationSystem(new LocationSystemRequest { LocationId = "l1", AccessToken = "old", RefreshToken = "r" }, false);

            // The renewed refresh token comes back even though the call then failed.
            Assert.Equal("new-refresh", result.ReauthenticatedRefreshToken);
            // The 503 reply maps to SystemUnavailable.
            Assert.Equal(ErrorCode.SystemUnavailable, result.ErrorResponse.Single().Code);
        }

        /// <summary>
        /// Linking a security system while the stored links can't be read (server error) writes
        /// nothing, so the other stored links stay.
        /// </summary>
        [Fact]
        public async Task LinkingASecuritySystemWritesNothingWhenTheStoredLinksCannotBeRead()
        {
            var writes = 0;
            // Every method whose name does not start with Put returns 503; each Put counts a write
            // and returns 204.
            var vendorData = Fake<IVendorDataApi>.Of((m, a) =>
            {
                if (!m.Name.StartsWith("Put"))
                    return Reply(503);
                writes++;
                return Reply(204);
            });

            var result = await new SecurityLinkFacade(null, vendorData, StatusFacade).LinkSecurityToComfort(
                new LinkComfortToSecurityRequest { UserId = "u1", LocationId = "l1", SecurityUsername = "s1", AccessToken = "a", RefreshToken = "r" });

            // The failed read stopped the facade before any Put.
            Assert.Equal(0, writes);
            Assert.NotEqual(ResponseStatus.Success, result.Status);
        }

        /// <summary>
        /// A controller's DayOff, HeatingOff and Custom system modes read as the app's modes of
        /// those names, which are sent back as the same system modes.
        /// </summary>
        [Fact]
        public void DayOffHeatingOffAndCustomSystemModesConvertBothWays()
        {
            var systemModes = new[] { SystemMode.DayOff, SystemMode.HeatingOff, SystemMode.Custom };

            var quickActions = systemModes.Select(x => Helpers.ConvertLantaliaSystemModeToQuickActionType(x)).ToArray();

            Assert.Equal(new[] { QuickActionType.DayOff, QuickActionType.HeatingOff, QuickActionType.Custom }, quickActions);
            // The overload taking a QuickActionType converts back, giving the original three
            // system modes in order.
            Assert.Equal(systemModes, quickActions.Select(x => Helpers.ConvertLantaliaSystemModeToQuickActionType(x)));
        }
    }
}
