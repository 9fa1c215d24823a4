/*
 * Boots the app's core through an MvvmCross setup and drives its view models and services against
 * hand-written facades registered in the static Mvx container. Each test first calls
 * CoreSetup.Start, which ends any earlier host session, initialises a new container and runs the
 * App's post-setup step. The test then registers its own facades, which later resolves return in
 * place of the App's own. Every class sits in the "Mvx" collection because they all share that one
 * static container. The recording alert and presenter expose what the app asked to show through
 * the lists on the setup returned by Start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Honeywell.AppAnalyticsService;
using Jallavik.Plugin.Logger.Abstractions;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core;
using Lantalia.App.Core.ViewModels;
using Lantalia.DataServices.Facades.Interfaces;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// The core as the platform starts it: the stand-in's setup sequence with the core's App, a
    /// presenter that records the screens asked for.
    /// </summary>
    internal class CoreSetup : MvxSetup
    {
        /// <summary>
        /// Every navigation request the presenter received, in arrival order; Presenter appends to
        /// this same list instance.
        /// </summary>
        public readonly List<MvxViewModelRequest> Shown = new List<MvxViewModelRequest>();
        /// <summary>
        /// The message argument of every ShowAlert call, in order; it holds whatever the caller
        /// passed, whether a resource key or literal text.
        /// </summary>
        public readonly List<string> Alerts = new List<string>();

        /// <summary>
        /// What the platform registers before the app: its alert, and the local store (on a
        /// database in a fresh temporary HOME).
        /// </summary>
        protected override void InitializeFirstChance()
        {
            // The "N" format gives a folder name of hex digits with no dashes; each Start gets its
            // own folder, so a database written by an earlier Start is not reopened.
            var home = Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            // Set before the store is constructed below, so any path the store derives from HOME
            // falls inside the new folder.
            Environment.SetEnvironmentVariable("HOME", home);
            // Registered before RegisterLoggerService so that call can resolve the log folder from
            // the container.
            Mvx.RegisterSingleton<ILoggerServiceConfig>(new LogConfig { LogFilesFolderPath = home });
            App.RegisterLoggerService();
            Mvx.RegisterSingleton<IAppAnalyticsService>(new NoAnalytics());
            // IocConstruct fills the store's constructor arguments from the container. The one
            // instance is then registered under both ILocalDataStore interfaces, so code on either
            // interface reads and writes the same data.
            var store = Mvx.IocConstruct<Jallavik.LocalDataStore.LocalDataStore>();
            Mvx.RegisterSingleton<Jallavik.LocalDataStore.ILocalDataStore>(store);
            Mvx.RegisterSingleton<LocalDataStore.Interfaces.ILocalDataStore>(store);
            Mvx.RegisterSingleton<IAlert>(new RecordingAlert(Alerts));
            Mvx.RegisterSingleton<Xamarin.Essentials.Interfaces.IPreferences>(new Xamarin.Essentials.Implementation.PreferencesImplementation());
            // Lazy registration builds Settings on its first Resolve, by which time the
            // preferences above are registered.
            Mvx.LazyConstructAndRegisterSingleton<Lantalia.App.Core.Helpers.ISettings, Lantalia.App.Core.Helpers.Settings>();
            Mvx.LazyConstructAndRegisterSingleton<ITrackingServicesWrapper, Lantalia.App.Droid.Services.TrackingServicesWrapper>();
        }

        /// <summary>
        /// Keeps only the message argument; title and popup type are dropped, so tests can compare
        /// alerts by message alone.
        /// </summary>
        private class RecordingAlert : IAlert
        {
            private readonly List<string> _alerts;
            public RecordingAlert(List<string> alerts) { _alerts = alerts; }
            /// <summary>
            /// Appends to the list shared with CoreSetup.Alerts.
            /// </summary>
            public void ShowAlert(string localisedTitleKey, string localisedMsgKey, AlertPopupType type = AlertPopupType.OK) => _alerts.Add(localisedMsgKey);
        }

        /// <summary>
        /// Points log files at the temporary HOME and keeps one day of archives.
        /// </summary>
        private class LogConfig : ILoggerServiceConfig
        {
            public string LogFilesFolderPath { get; set; }
            public int ArchiveMaxDays => 1;
        }

        /// <summary>
        /// Both calls do nothing, so tracking done by the app during tests has no effect.
        /// </summary>
        private class NoAnalytics : IAppAnalyticsService
        {
            public void TrackEvent(string eventName, Dictionary<string, string> extras = null, string callerFilePath = null, string callerMemberName = null) { }
            public void TrackException(Exception exception, string message = null, Dictionary<string, string> extras = null, string callerFilePath = null, string callerMemberName = null) { }
        }

        /// <summary>
        /// The core's App, whose Initialize registers the live facades checked in AppStartTests.
        /// </summary>
        protected override IMvxApplication CreateApp() => new App();

        protected override IMvxViewPresenter CreateViewPresenter() => new Presenter(Shown);

        /// <summary>
        /// Only Show is observable: it records the request. ChangePresentation and Close do
        /// nothing.
        /// </summary>
        private class Presenter : IMvxViewPresenter
        {
            private readonly List<MvxViewModelRequest> _shown;
            public Presenter(List<MvxViewModelRequest> shown) { _shown = shown; }
            public void Show(MvxViewModelRequest request) => _shown.Add(request);
            public void ChangePresentation(MvxPresentationHint hint) { }
            public void Close(IMvxViewModel viewModel) { }
        }

        /// <summary>
        /// The order matters. The earlier host session ends first, then Initialize runs the setup
        /// sequence, including InitializeFirstChance and CreateApp. PostAppSetup runs last, on the
        /// App instance the container resolves. The returned setup gives access to Alerts and
        /// Shown.
        /// </summary>
        public static CoreSetup Start()
        {
            // A new process: an earlier host launch in this one stops first.
            Lantalia.Host.Session.End();
            var setup = new CoreSetup();
            setup.Initialize();
            ((App)Mvx.Resolve<IMvxApplication>()).PostAppSetup();
            return setup;
        }
    }

    /// <summary>
    /// The tests in one xUnit collection run one at a time, so a Start in one test cannot replace
    /// the container while another test is using it.
    /// </summary>
    [Collection("Mvx")]
    public class AppStartTests
    {
        /// <summary>
        /// App.Initialize picks the live facades, and the view models' shared container resolves.
        /// </summary>
        [Fact]
        public void InitializeRegistersTheLiveFacades()
        {
            // Nothing is registered after Start, so the container holds only what the App
            // registered.
            CoreSetup.Start();

            Assert.IsType<Lantalia.DataServices.Facades.Lantalia.AppFacade.AuthorisationFacade>(Mvx.Resolve<IAuthorisationFacade>());
            Assert.IsType<Lantalia.DataServices.Facades.Lantalia.AppFacade.ZoneFacade>(Mvx.Resolve<IZoneFacade>());
            // A plain start leaves demo mode off.
            Assert.False(DemoDetector.IsDemoActive());
        }

        /// <summary>
        /// The demo button swaps in the demo facades and signs in through them; the login screen
        /// shown again while the demo is active swaps the live facades back.
        /// </summary>
        [Fact]
        public async Task DemoButtonSwitchesToTheDemoFacadesAndLoginSwitchesBack()
        {
            CoreSetup.Start();
            // Completed by the first LocationDataUpdateMessage, which this test takes as the demo
            // sign-in having finished; TrySetResult ignores any later messages.
            var signedIn = new TaskCompletionSource<bool>();
            // The token is kept in a local because MvvmCross drops a subscription once its token
            // is collected.
            var token = Mvx.Resolve<IMvxMessenger>().Subscribe<LocationDataUpdateMessage>(m => signedIn.TrySetResult(true));

            Mvx.IocConstruct<LoginViewModel>().UseDemoData.Execute(null);

            // Checked right after Execute, so the swap to the demo facades happens before Execute
            // returns.
            Assert.IsType<Lantalia.DataServices.Facades.Demo.AppFacade.ZoneFacade>(Mvx.Resolve<IZoneFacade>());
            Assert.True(DemoDetector.IsDemoActive());
            // WhenAny returns whichever task finishes first, so the test fails after 5000 ms
            // instead of hanging if the message never comes.
            Assert.Same(signedIn.Task, await Task.WhenAny(signedIn.Task, Task.Delay(5000)));
            // The demo sign-in left OAuth credentials in the local store.
            Assert.True(Mvx.Resolve<Jallavik.LocalDataStore.ILocalDataStore>().HasCredentialsOAuth());

            // Constructing the login view model is enough, with no Init and no command, to swap
            // back while demo is active.
            Mvx.IocConstruct<LoginViewModel>();

            Assert.IsType<Lantalia.DataServices.Facades.Lantalia.AppFacade.ZoneFacade>(Mvx.Resolve<IZoneFacade>());
            Assert.False(DemoDetector.IsDemoActive());
            // Switching back also removes the demo sign-in's credentials.
            Assert.False(Mvx.Resolve<Jallavik.LocalDataStore.ILocalDataStore>().HasCredentialsOAuth());
        }
    }
}

namespace Tests.Core
{
    using System.Linq;
    using Lantalia.DataServices.Facades.Models;
    using Lantalia.DataServices.Facades.Models.Enums;
    using Lantalia.DataServices.Facades.Models.Models;
    using Lantalia.DataServices.Facades.Models.RequestResponses.App;
    using Honeywell.DataServices.Common.Facades.Models;

    [Collection("Mvx")]
    public class SetTemperatureTests
    {
        /// <summary>
        /// Each zone facade call as a label and its request, in call order. xUnit makes a new test
        /// class instance per test, so the list starts empty each time.
        /// </summary>
        private readonly List<(string Call, SetTempRequest Request)> _sent = new List<(string, SetTempRequest)>();

        /// <summary>
        /// Every setter records its label and request, then returns a completed success, so the
        /// view model takes its success path.
        /// </summary>
        private class RecordingZoneFacade : IZoneFacade
        {
            private readonly List<(string, SetTempRequest)> _sent;
            public RecordingZoneFacade(List<(string, SetTempRequest)> sent) { _sent = sent; }
            private Task<ResponseBase> Ok(string call, SetTempRequest request)
            {
                _sent.Add((call, request));
                return Task.FromResult(new ResponseBase { Status = ResponseStatus.Success });
            }
            public Task<ResponseBase> SetHeatAndCoolZoneTemp(SetTempRequest r) => Ok("HeatAndCool", r);
            public Task<ResponseBase> SetHeatZoneTemp(SetTempRequest r) => Ok("Heat", r);
            public Task<ResponseBase> SetCoolZoneTemp(SetTempRequest r) => Ok("Cool", r);
            public Task<ResponseBase> SetHotWater(SetTempRequest r) => Ok("HotWater", r);
        }

        /// <summary>A zone facade whose requests throw, as a request that never goes out.</summary>
        private class ThrowingZoneFacade : IZoneFacade
        {
            /// <summary>
            /// These bodies are not async, so the exception is thrown during the call itself rather
            /// than carried by a returned task.
            /// </summary>
            public Task<ResponseBase> SetHeatAndCoolZoneTemp(SetTempRequest r) => throw new TimeoutException();
            public Task<ResponseBase> SetHeatZoneTemp(SetTempRequest r) => throw new TimeoutException();
            public Task<ResponseBase> SetCoolZoneTemp(SetTempRequest r) => throw new TimeoutException();
            public Task<ResponseBase> SetHotWater(SetTempRequest r) => throw new TimeoutException();
        }

        /// <summary>
        /// A week schedule with two zones, echoing the requested location id. Both save calls
        /// throw, so any attempt to save a schedule surfaces.
        /// </summary>
        private class OneSchedule : ISchedulingFacade
        {
            /// <summary>
            /// Days 0 to 6 cast to DayOfWeek give Sunday through Saturday, all with the same switch
            /// points, given in minutes after midnight; for example 13 * 60 + 30 = 810 is 13:30.
            /// </summary>
            private static ScheduleZone Zone(string id, params int[] minutes) => new ScheduleZone
            {
                ZoneId = id,
                DailySchedules = Enumerable.Range(0, 7).Select(d => new ScheduleZoneDay
                {
                    DayOfWeek = (DayOfWeek)d,
                    SwitchPoints = minutes.Select(m => new ScheduleZoneSwitchPoint { TimeOfDay = TimeSpan.FromMinutes(m) }).ToList()
                }).ToList()
            };

            /// <summary>
            /// zone2 comes first with 12:30, and zone1's points are not in time order (06:00,
            /// 22:00, 13:30). The expected 13:30 therefore comes from zone1's points compared by
            /// time, not from the first zone or from list order.
            /// </summary>
            public Task<ResponseData<LocationWeekScheduleResponse>> GetLocationWeekSchedule(LocationWeekScheduleRequest request) =>
                Task.FromResult(new ResponseData<LocationWeekScheduleResponse>
                {
                    Status = ResponseStatus.Success,
                    Content = new LocationWeekScheduleResponse
                    {
                        LocationId = request.LocationId,
                        ZoneSchedules = { Zone("zone2", 12 * 60 + 30), Zone("zone1", 6 * 60, 22 * 60, 13 * 60 + 30) }
                    }
                });

            public Task<ResponseBase> SaveZoneWeekSchedule(ZoneScheduleUpdateRequest zoneScheduleUpdate) => throw new NotSupportedException();
            public Task<ResponseBase> SaveDhwWeekSchedule(DhwScheduleUpdateRequest dhwScheduleUpdate) => throw new NotSupportedException();
        }

        /// <summary>
        /// With no override time given, the picker starts at the zone's next switch point of the
        /// day in the location's time (here about noon): 13:30, not another zone's 12:30.
        /// </summary>
        [Fact]
        public void SetUntilDefaultsToTheZonesNextSwitchPoint()
        {
            CoreSetup.Start();
            Mvx.RegisterSingleton<ISchedulingFacade>(new OneSchedule());
            var location = Mvx.Resolve<ILocationSettings>();
            // The list is set empty, as a loaded location leaves it.
            location.SystemModesConfiguration = new List<Lantalia.DataServices.Facades.Models.Models.SystemModeConfiguration>();
            location.CurrentLocationID = "home";
            // The offset brings location time to about noon. At 09:15 UTC, for example, 720 - 555
            // = 165 minutes, and 09:15 plus 2:45 is 12:00. The int cast drops the fractional
            // minute, so location time lands within a minute of noon, on either side.
            location.TimeOffsetMinutes = (int)(TimeSpan.FromHours(12) - DateTime.UtcNow.TimeOfDay).TotalMinutes;

            var viewModel = Mvx.IocConstruct<SetTemperatureViewModel>();
            // No SetUntilTime is given, so the view model chooses the default itself.
            viewModel.Init(new SetTemperatureViewModel.Parameters { DeviceId = "zone1", TargetHeatTemperature = 20 });

            Assert.Equal("13:30", viewModel.SetUntilTime);
        }

        /// <summary>
        /// Each call restarts the core, so several calls in one test get fresh containers. Their
        /// recording facades all write to this instance's _sent, which keeps one shared call order
        /// across them.
        /// </summary>
        private SetTemperatureViewModel Open(QuickActionType systemMode, bool permanent = false, IZoneFacade zoneFacade = null)
        {
            CoreSetup.Start();
            // With no facade given, the recording facade over _sent is used.
            Mvx.RegisterSingleton<IZoneFacade>(zoneFacade ?? new RecordingZoneFacade(_sent));
            // As a loaded location leaves it.
            Mvx.Resolve<ILocationSettings>().SystemModesConfiguration = new List<Lantalia.DataServices.Facades.Models.Models.SystemModeConfiguration>();
            var viewModel = Mvx.IocConstruct<SetTemperatureViewModel>();
            // The fixed until time is 18:30. The heat target is 20 and the cool target 24, and
            // those are the values each save below reports unless changed.
            viewModel.Init(new SetTemperatureViewModel.Parameters
            {
                DeviceId = "zone1", TargetHeatTemperature = 20, TargetCoolTemperature = 24, SystemMode = systemMode,
                SetUntilTime = new DateTime(2030, 1, 1, 18, 30, 0), HoldTemperaturePermanently = permanent
            });
            return viewModel;
        }

        /// <summary>
        /// A heating zone sends its heat target until the picked time; the background colour
        /// combines the heat and cool targets' bands.
        /// </summary>
        [Fact]
        public void SaveSendsTheHeatTargetUntilThePickedTime()
        {
            var viewModel = Open(QuickActionType.Auto);
            // Changed after Init, so the request carries the edited value rather than the initial
            // 20.
            viewModel.TargetHeatTemperature = 23.5;
            viewModel.SaveButtonClicked.Execute(null);

            // Exactly one facade call was made; Assert.Single fails on zero or on several.
            var (call, request) = Assert.Single(_sent);
            Assert.Equal("Heat", call);
            // The view model's double 23.5 reaches the request as the decimal 23.5m.
            Assert.Equal(23.5m, request.TargetHeatTemperature);
            Assert.Equal("zone1", request.ZoneId);
            Assert.Equal(SetpointStatus.TemporaryOverride, request.Status);
            Assert.Equal(new TimeSpan(18, 30, 0), request.NextTime.Value.TimeOfDay);
            // TemperatureColor values combine with |, one band from the heat target and one from
            // the cool target (23.5 and 24 here).
            Assert.Equal(TemperatureColor.OrangeHeat | TemperatureColor.OrangeCool, viewModel.TemperatureBackgroundColor);
        }

        /// <summary>
        /// Permanent holds go without an until time; cool and heat-cool modes use their own facade
        /// call; cancelling asks the zone to follow its schedule again.
        /// </summary>
        [Fact]
        public void ModeAndHoldChooseTheRequest()
        {
            var viewModel = Open(QuickActionType.CoolTemperatureSetPoint);
            // Switches the hold to permanent before saving.
            viewModel.PermanentClicked.Execute(null);
            viewModel.SaveButtonClicked.Execute(null);
            // Each Open restarts the core, but the calls from all three view models collect in
            // _sent in the order they happen.
            Open(QuickActionType.HeatCoolTemperatureSetPoint).SaveButtonClicked.Execute(null);
            // Opened as a permanent hold and then cancelled, with no save.
            Open(QuickActionType.Auto, permanent: true).CancelOverrideClicked.Execute(null);

            Assert.Equal(new[] { "Cool", "HeatAndCool", "Heat" }, _sent.ConvertAll(s => s.Call));
            Assert.Equal(SetpointStatus.PermanentOverride, _sent[0].Request.Status);
            // A permanent hold sends no until time.
            Assert.Null(_sent[0].Request.NextTime);
            Assert.Equal(24m, _sent[0].Request.TargetCoolTemperature);
            // Heat-cool mode sends both of Init's targets, 20 and 24, in one call.
            Assert.Equal(20m, _sent[1].Request.TargetHeatTemperature);
            Assert.Equal(24m, _sent[1].Request.TargetCoolTemperature);
            // In Auto mode the cancel goes out through the Heat call, with FollowSchedule.
            Assert.Equal(SetpointStatus.FollowSchedule, _sent[2].Request.Status);
        }

        /// <summary>
        /// A save whose request throws ends with the save's own task: nothing is thrown on the
        /// app's thread. That task is collected here, while this test's logger takes the app's
        /// report of its unobserved exception.
        /// </summary>
        [Fact]
        public void ASaveWhoseRequestThrowsThrowsNothingOnTheAppsThread()
        {
            // The facade throws during the call; Execute must return without throwing for the test
            // to pass.
            Open(QuickActionType.Auto, zoneFacade: new ThrowingZoneFacade()).SaveButtonClicked.Execute(null);
            // Collecting and then running finalizers makes .NET report the unobserved faulted task
            // now, while this test's logger is registered, and not during some later test.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}

namespace Tests.Core
{
    using Honeywell.DataServices.Common.Facades.Models;
    using Lantalia.DataServices.Facades.Models;
    using Lantalia.DataServices.Facades.Models.RequestResponses.App;
    using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
    using Lantalia.DataServices.Facades.Models.RequestResponses.Web;

    [Collection("Mvx")]
    public class AccountSettingsTests
    {
        /// <summary>
        /// Counts UpdateUserInformation calls; Account increments it through its reference to the
        /// test instance.
        /// </summary>
        private int _updates;

        /// <summary>
        /// Loading returns a fixed username; updates are counted and succeed; the other two calls
        /// throw.
        /// </summary>
        private class Account : IAccountFacade
        {
            private readonly AccountSettingsTests _test;
            public Account(AccountSettingsTests test) { _test = test; }
            public Task<ResponseData<GetUserInfoResponse>> GetUserInformation(GetUserInfoRequest request) =>
                Task.FromResult(new ResponseData<GetUserInfoResponse> { Status = ResponseStatus.Success, Content = new GetUserInfoResponse { Username = "me@example.com" } });
            public Task<ResponseBase> UpdateUserInformation(UpdateUserInfoRequest request)
            {
                _test._updates++;
                return Task.FromResult(new ResponseBase { Status = ResponseStatus.Success });
            }
            public Task<ResponseBase> UpdatePrincipalLocation(UpdatePrincipalLocationRequest request) => throw new NotSupportedException();
            public Task<ResponseBase> ChangePassword(UpdatePasswordRequest request) => throw new NotSupportedException();
        }

        /// <summary>
        /// A new e-mail address must have a valid format, then match its confirmation, before
        /// anything is sent.
        /// </summary>
        [Fact]
        public async Task EmailChangeIsCheckedBeforeSending()
        {
            // The setup is kept to read the alerts recorded during the test.
            var setup = CoreSetup.Start();
            Mvx.RegisterSingleton<IAccountFacade>(new Account(this));
            var viewModel = Mvx.IocConstruct<AccountSettingsEmailAddressViewModel>();
            // The completed task from GetUserInformation lets Email hold the loaded username
            // before the first assertion.
            Assert.Equal("me@example.com", viewModel.Email);

            // This address has no dot after the @, and it raises the format alert.
            viewModel.Email = "someone@example";
            viewModel.EmailConfirm = "someone@example";
            await viewModel.UpdateUserEmailInfo();
            // Now the format is valid but the confirmation still holds the old value, and that
            // raises the mismatch alert.
            viewModel.Email = "someone@example.com";
            await viewModel.UpdateUserEmailInfo();

            // The first entry is literal text and the second a key; the recorder stores either.
            Assert.Equal(new[] { "Your email is in an invalid format.", "AccountEmailsMatchError" }, setup.Alerts);
            // Neither attempt reached the facade.
            Assert.Equal(0, _updates);
        }
    }
}

namespace Tests.Core
{
    using Honeywell.DataServices.Common.Facades.Models;
    using Lantalia.DataServices.Facades.Models.Enums;
    using Lantalia.DataServices.Facades.Models.Models;
    using Lantalia.DataServices.Facades.Models.RequestResponses.App;

    [Collection("Mvx")]
    public class QuickActionSaveTests
    {
        /// <summary>
        /// The QuickActionNextTime of each request, in call order.
        /// </summary>
        private readonly List<DateTime?> _sent = new List<DateTime?>();

        /// <summary>Refuses the first request with a server error and takes the ones after it.</summary>
        private class RefusingOnce : IQuickActionsFacade
        {
            private readonly List<DateTime?> _sent;
            public RefusingOnce(List<DateTime?> sent) { _sent = sent; }
            /// <summary>
            /// Count is read after the Add, so the first call sees 1 and fails with UnknownError;
            /// every later call succeeds.
            /// </summary>
            public Task<ResponseData<CommTask>> PutQuickActionByLocationId(QuickActionRequestPutBySystemId request)
            {
                _sent.Add(request.QuickActionNextTime);
                return Task.FromResult(_sent.Count == 1
                    ? new ResponseData<CommTask> { Status = ResponseStatus.Failure, ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.UnknownError } } }
                    : new ResponseData<CommTask> { Status = ResponseStatus.Success, Content = new CommTask { Id = "1" } });
            }
        }

        /// <summary>
        /// At a location an hour east of UTC, Save pressed again after the server refused it sends
        /// the same until time as the first.
        /// </summary>
        [Fact]
        public void SaveAgainAfterAFailureSendsTheSameTime()
        {
            CoreSetup.Start();
            Mvx.RegisterSingleton<IQuickActionsFacade>(new RefusingOnce(_sent));
            var location = Mvx.Resolve<ILocationSettings>();
            // DayOff is configured to allow both permanent and temporary use.
            location.SystemModesConfiguration = new List<SystemModeConfiguration> { new SystemModeConfiguration { SystemMode = QuickActionType.DayOff, CanBePermanent = true, CanBeTemporary = true } };
            // A 60-minute offset with daylight saving on, so any shift between the two saves would
            // show as a whole hour or more.
            location.TimeOffsetMinutes = 60;
            location.UsingDayLightSaving = true;
            var viewModel = Mvx.IocConstruct<QuickActionsSettingsViewModel>();
            viewModel.Init(new QuickActionsSettingsViewModel.Parameters { QuickActionType = QuickActionType.DayOff });

            viewModel.SetUntilClicked.Execute(null);
            // The first save is refused; the second is sent after that failure.
            viewModel.SaveClick.Execute(null);
            viewModel.SaveClick.Execute(null);

            // Both saves reached the facade.
            Assert.Equal(2, _sent.Count);
            // The second until time matches the first; a change to the chosen time during the
            // failed save would make them differ.
            Assert.Equal(_sent[0], _sent[1]);
        }
    }
}

namespace Tests.Core
{
    using Lantalia.App.Core.Helpers;

    [Collection("Mvx")]
    public class DateUtilsTests
    {
        /// <summary>
        /// At a location an hour east of UTC, a day after this year's October switch takes the
        /// winter hour, an hour apart from the day before it.
        /// </summary>
        [Fact]
        public void TheDaylightSavingSwitchMovesByTheOffsetInMinutes()
        {
            // Noon on October 31 keeps the check away from the hour of the switch itself.
            var lastOfOctober = new DateTime(DateTime.UtcNow.Year, 10, 31, 12, 0, 0);
            // Subtracting the weekday number (Sunday is 0) gives the last Sunday of October. If
            // October 31 is a Wednesday (3), for example, this gives October 28.
            var octoberSwitch = lastOfOctober.AddDays(-(int)lastOfOctober.DayOfWeek);

            // The day before the switch and the day after it are each a day clear of the switch;
            // their offsets must differ by the 60 minutes passed in.
            Assert.Equal(60, DateUtils.DayLightSavingOffset(octoberSwitch.AddDays(-1), 60) - DateUtils.DayLightSavingOffset(octoberSwitch.AddDays(1), 60));
        }

        /// <summary>
        /// A time at the location given as device time comes back in UTC by the location's offset
        /// (now, so no daylight-saving correction), whatever the device's own zone.
        /// </summary>
        [Fact]
        public void DaylightSavingTimeTakesOffTheLocationOffsetFromADeviceTime()
        {
            // Location "now", marked Local so it looks like a device time.
            var locationNow = DateTime.SpecifyKind(DateTime.UtcNow.AddMinutes(90), DateTimeKind.Local);

            // DateTime equality compares ticks only, so the Kind of the result does not affect
            // this check.
            Assert.Equal(locationNow.AddMinutes(-90), DateUtils.DaylightSavingTime(locationNow, 90));
        }

        /// <summary>
        /// An hour east of UTC, without daylight saving: a time at the location loses the hour, a
        /// time already in UTC stays as it is.
        /// </summary>
        [Fact]
        public void ConvertTimeToUtcTakesOffTheOffsetOnlyFromALocationTime()
        {
            // ConvertTimeToUtc reads the offset from ILocationSettings in the container, so the
            // settings are set after Start.
            CoreSetup.Start();
            var location = Mvx.Resolve<ILocationSettings>();
            location.TimeOffsetMinutes = 60;
            location.UsingDayLightSaving = false;

            // The input has Unspecified kind and counts as a location time: 12:00 at +60 minutes
            // gives 11:00.
            Assert.Equal(new DateTime(2030, 1, 1, 11, 0, 0), DateUtils.ConvertTimeToUtc(new DateTime(2030, 1, 1, 12, 0, 0)));
            // An input of Utc kind comes back unchanged.
            Assert.Equal(new DateTime(2030, 1, 1, 12, 0, 0), DateUtils.ConvertTimeToUtc(new DateTime(2030, 1, 1, 12, 0, 0, DateTimeKind.Utc)));
        }
    }
}

namespace Tests.Core
{
    using Honeywell.DataServices.Common.Facades.Models;
    using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response;
    using Tests.Facades;

    [Collection("Mvx")]
    public class SecuritySessionTests
    {
        /// <summary>
        /// A keep-alive refresh that throws (the network gone) is tried again at the next tick;
        /// in demo mode with no kept-alive location no keep-alive timer runs beside it.
        /// </summary>
        [Fact]
        public async Task AKeepAliveRefreshThatThrowsIsTriedAgainAtTheNextTick()
        {
            CoreSetup.Start();
            var refreshes = 0;
            var retried = new TaskCompletionSource<bool>();
            // Every call on the detector returns true, so both managers below see demo mode.
            Mvx.RegisterSingleton<IDemoDetectorService>(Fake<IDemoDetectorService>.Of((m, a) => true));
            Mvx.RegisterSingleton<ISecuritySystemStatusFacade>(Fake<ISecuritySystemStatusFacade>.Of((m, a) =>
            {
                // The first refresh throws during the call instead of returning a faulted task;
                // the second completes retried and returns success.
                if (++refreshes == 1)
                    throw new System.Net.Http.HttpRequestException("network unreachable");
                retried.TrySetResult(true);
                return Task.FromResult(new ResponseData<ServicesResponse> { Status = ResponseStatus.Success });
            }));
            // A manager with no token and no KeepAliveLocationId.
            var demo = new SecuritySessionManagerService();
            demo.KeepSessionAliveIfNecessary();
            var sessions = new SecuritySessionManagerService();
            // The token and location are set before the keep-alive starts.
            sessions.AddLocationSecurityToken("home", "token");
            sessions.KeepAliveLocationId = "home";
            sessions.KeepSessionAliveIfNecessary();

            // Waits up to 45 seconds for the second refresh; only a retry after the throw can
            // complete retried.
            Assert.Same(retried.Task, await Task.WhenAny(retried.Task, Task.Delay(45000)));
            sessions.KeepAliveLocationId = null;
        }
    }
}

namespace Tests.Core
{
    using Honeywell.DataServices.Common.Facades.Models;
    using Honeywell.DataServices.Tc.Facade.Models.Cameras.Response;
    using Lantalia.App.Core.ViewModels.Security;
    using Tests.Facades;

    [Collection("Mvx")]
    public class SecurityRecordingsTests
    {
        /// <summary>
        /// Polling a camera for its new capture ends on an expired security session with the
        /// network activity shown before taken back.
        /// </summary>
        [Fact]
        public async Task PollingForACaptureEndsOnAnExpiredSessionWithTheActivityTakenBack()
        {
            CoreSetup.Start();
            // A launch is a new process: the indicator helper is made again with this start's messenger.
            typeof(NetworkActivityIndicatorManager).GetField("LocalInstance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            // Every camera call counts. The first returns OK with no recordings, and every later
            // call returns Error with UNAUTHORIZED.
            var calls = 0;
            Mvx.RegisterSingleton<ISecurityCamerasFacade>(Fake<ISecurityCamerasFacade>.Of((m, a) => Task.FromResult(++calls == 1
                ? new ResponseData<CameraRecordingsResponse> { Status = ResponseStatus.OK, Content = new CameraRecordingsResponse { CameraRecordings = new List<Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.CameraRecording>() } }
                : new ResponseData<CameraRecordingsResponse> { Status = ResponseStatus.Error, ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.UNAUTHORIZED } } })));
            // Every notifier call returns null.
            Mvx.RegisterSingleton<LocalNotifications.Plugin.ILocalNotifier>(Fake<LocalNotifications.Plugin.ILocalNotifier>.Of((m, a) => null));
            // What the platform registers besides, unused here.
            Mvx.RegisterSingleton<Jallavik.Plugin.Alert.Abstractions.IAlert>(Fake<Jallavik.Plugin.Alert.Abstractions.IAlert>.Of((m, a) => null));
            Mvx.RegisterSingleton<Jallavik.Plugins.Hud.IHud>(Fake<Jallavik.Plugins.Hud.IHud>.Of((m, a) => null));
            Mvx.RegisterSingleton<IImageResizerService>(Fake<IImageResizerService>.Of((m, a) => null));
            Mvx.RegisterSingleton<Lantalia.App.Config.IAppConfiguration>(Fake<Lantalia.App.Config.IAppConfiguration>.Of((m, a) => null));
            var activity = new List<bool>();
            // Records Incrementing for each activity message. The strong reference keeps the
            // handler alive whatever happens to the token.
            var token = Mvx.Resolve<IMvxMessenger>().Subscribe<NetworkActivityMessage>(m => activity.Add(m.Incrementing), MvxReference.Strong);
            var camera = Mvx.IocConstruct<CameraViewModel>();
            // Page holds one camera, with id 1.
            camera.Id = 1;
            var page = Mvx.IocConstruct<SecurityRecordingsListPageViewModel>();
            page.Cameras = new List<CameraViewModel> { camera };

            await page.CheckForNewCapture();

            // One empty result, then the unauthorized reply that ends the polling.
            Assert.Equal(2, calls);
            // One increment followed by one decrement: the activity shown, then taken back.
            Assert.Equal(new[] { true, false }, activity);
        }
    }
}
