/*
 * Configures MvvmCross startup on Android. InitializeFirstChance fills the IoC container with
 * platform services, CreateApp and CreateViewPresenter supply the core app and a fragment
 * presenter, and InitializeLastChance adds the remaining services before setting the language and
 * running version migrations. InitializeFirstChance stores the application instance in _droidApp
 * and CreateApp stores the core app in _app. InitialiseLanguage and HandleVersionUpdates read both
 * fields, so they must run only after those calls, as they do at the end of InitializeLastChance.
 * The nested parsers turn string navigation parameters into nullable DateTime, double or enum
 * values, with a null or empty string giving null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Jallavik.LocalDataStore;
using Xamarin.Essentials;
using Xamarin.Essentials.Interfaces;
using Xamarin.Essentials.Implementation;
using Jallavik.Localisation;
using Jallavik.Plugin.Logger.Abstractions;
using Jallavik.Plugins.Hud;
using Jallavik.Plugins.Hud.Droid;
using Jallavik.Plugins.KeepAwake;
using Jallavik.Plugins.KeepAwake.Droid;
using Lantalia.App.Core;
using Lantalia.App.Core.Services;
using Lantalia.App.Droid.Services;
using Lantalia.App.Droid.Presenters;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services.Config;
using Lantalia.App.Droid.CustomBinding;
using Android.Widget;
using Com.Telerik.Widget.Calendar;
using LocalNotifications.Plugin;
using LocalNotifications.Plugin.Android;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Droid.Views;
using Lantalia.App.Droid.Views.StateManagement;
using NetworkConnection.Droid;
using NetworkConnection.Interfaces;
using Lantalia.App.Config;
using RestSharp.Shim;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Lantalia.App.Droid
{
    public class Setup : MvxAndroidSetup
    {
        /// <summary>
        /// _app is assigned in CreateApp and used by InitialiseLanguage; _droidApp is assigned in
        /// InitializeFirstChance and read for package info, locale and messenger setup.
        /// </summary>
        private Core.App _app;
        private LantaliaApplication _droidApp;

        public Setup(Context applicationContext) : base(applicationContext)
        {
        }


        /// <summary>
        /// Compares the installed package version with the locally stored one and, when the version
        /// service reports it out of date, may migrate the local database before recording the new
        /// version.
        /// </summary>
        public void HandleVersionUpdates()
        {
            var appVersionService = Mvx.Resolve<IAppVersionService>();
            // VersionName is the human-readable version string from the package manifest, read
            // through the package manager with no extra flags.
            var androidVersion = _droidApp.ApplicationContext.PackageManager.GetPackageInfo(_droidApp.ApplicationContext.PackageName, 0).VersionName;
            if (appVersionService.LocalVersionNeedsUpdating(androidVersion))
            {
                var localDataStore = Mvx.Resolve<ILocalDataStore>();

                // The migration runs only when the version service asks for a one-time migration;
                // otherwise only the stored version is refreshed.
                if (appVersionService.OneTimeDataMigrationRequried())
                {
                    //Perform data migration
                    if (!localDataStore.MigrateDatabase())
                    {
                        // A failed migration falls back to deleting the whole database; the alert
                        // and analytics event are raised only if that deletion succeeds, and
                        // nothing further happens here if it fails too.
                        if (localDataStore.DeleteDatabase()) // Completely Delete if migration failed
                        {
                            Alert.ShowOk(LocalStrings.GenericErrorUpdating, LocalStrings.DataBaseMigrationFailedMessage);
                            Analytics.TrackEvent("Database Migration", new Dictionary<string, string> { { "Result", "Total Fail!!" } });
                        }
                    }
                    else
                    {
                        // After a successful migration, the security columns receive the PIN of
                        // the first stored credential.
                        if (localDataStore.HasAnySecurityCredentials())
                        {
                            string securityPin = null;
                            // Only index 0 is used; an empty list or a null first entry leaves
                            // securityPin null.
                            var securityCredentials = localDataStore.GetAllStoredSecurityCredentials();
                            if (securityCredentials.Count > 0 && securityCredentials[0] != null)
                            {
                                var securityCredentialItem = securityCredentials[0];
                                // A missing key leaves the id at its default value, which is then
                                // passed to GetPin as it is.
                                securityCredentialItem.TryGetValue("securityuserid", out var securityUserId);
                                securityCredentialItem.TryGetValue("securitylocationid", out var securityLocationId);
                                securityPin = Mvx.Resolve<ISettings>().GetPin(securityUserId, securityLocationId);
                                // In case the pin was not stored in the new storage manager for some reason, copy it from the old db
                                if (string.IsNullOrWhiteSpace(securityPin) && securityCredentialItem.ContainsKey("securitypin"))
                                {
                                    securityPin = securityCredentialItem["securitypin"];
                                }
                            }
                            // Called even when no PIN was found, in which case securityPin is
                            // still null.
                            localDataStore.UpdateSecurityDatabaseColumns(securityPin);
                        }

                        // The comfort columns are updated only when OAuth credentials exist,
                        // independent of the security branch above.
                        if (localDataStore.HasCredentialsOAuth())
                        {
                            localDataStore.UpdateComfortDatabaseColumns();
                        }
                    }
                }
                // Runs whether the migration succeeded, failed or was skipped.
                appVersionService.UpdateLocalVersionFromConfig();
            }
        }

        /// <summary>
        /// Initialise Language
        /// </summary>
        public void InitialiseLanguage()
        {
            var languageService = Mvx.Resolve<ILanguageService>();
            // Android N (API 24) and later expose a locale list whose first entry is the preferred
            // locale; older versions only have the single Locale property.
            var androidLocale = Build.VERSION.SdkInt >= BuildVersionCodes.N
                ? _droidApp.Resources.Configuration.Locales.Get(0)
                : _droidApp.Resources.Configuration.Locale;
            // Only the language part is passed, e.g. a locale of en_GB gives "en".
            languageService.SetLanguageCode(androidLocale.Language);
            // PostAppSetup comes after SetLanguageCode so the language code is already set when it
            // runs.
            _app.PostAppSetup();
        }

        protected override IMvxTrace CreateDebugTrace()
        {
            // Returns whatever IMvxTrace the container already holds instead of building a new
            // one.
            return Mvx.Resolve<IMvxTrace>();
        }

        protected override IMvxApplication CreateApp()
        {
            // Kept in _app so InitialiseLanguage can later call PostAppSetup on this same
            // instance.
            _app = new Core.App( );
            return _app;
        }

        protected override void InitializeFirstChance()
        {
            base.InitializeFirstChance();

            // Fetched first because the setup calls on _droidApp below, and later
            // InitialiseLanguage and HandleVersionUpdates, all use it.
            _droidApp = LantaliaApplication.GetInstance();

            Core.App.RegisterConfig(new AppConfigurationFileAndroid());
            Mvx.RegisterSingleton<IPreferences>(new PreferencesImplementation());
            Mvx.RegisterSingleton<IAppInfo>(new AppInfoImplementation());
            Mvx.RegisterSingleton<IDeviceInfo>(new DeviceInfoImplementation());
            Mvx.RegisterSingleton<IBrowser>(new BrowserImplementation());
            Mvx.RegisterSingleton<IShare>(new ShareImplementation());
            // Lazy registration defers building Settings until its first resolve, e.g. in
            // InitializeAppCenter or HandleVersionUpdates.
            Mvx.LazyConstructAndRegisterSingleton<ISettings, Core.Helpers.Settings>();
            ConfigHelper.Instance.UpdateAppConfiguration();
            Mvx.LazyConstructAndRegisterSingleton<ILoggerServiceConfig, AndroidLoggerServiceConfig>();
            Core.App.RegisterLoggerService();

            VersionTracking.Track();
            // GetTotalMemory(true) forces a full collection before measuring, so this log line
            // costs a GC pass at startup.
            LoggerHelper.Debug($"MEMORY USED: { GC.GetTotalMemory(true) }");

            Mvx.LazyConstructAndRegisterSingleton<ITrackingServicesWrapper, TrackingServicesWrapper>();
            Mvx.LazyConstructAndRegisterSingleton<Honeywell.AppAnalyticsService.IAppAnalyticsService, Core.Services.AppAnalyticsService>();
            _droidApp.SetUpLocalyticsStatus();

            Mvx.RegisterSingleton<IIsAndroidService>(new IsAndroidService());

            // One instance backs both IModalDisplay and IFragmentPresent, so callers of either
            // interface share the same object and its state.
            var unknownStatusModalDisplay = new UnknownStatusModalDisplay();
            //https://github.com/MvvmCross/MvvmCross/blob/f98444037bf27b2337ffb0dd694dd7cef2568ec2/Samples/UserInteraction/UserInteraction.Droid/Setup.cs
            Mvx.RegisterSingleton<IModalDisplay>(unknownStatusModalDisplay);
            Mvx.RegisterSingleton<IFragmentPresent>(unknownStatusModalDisplay);
            Mvx.RegisterSingleton<IRequestClientFactory>(new RestSharp.Full.RequestClientFactory());
            Mvx.RegisterSingleton<IRequestFactory>(new RestSharp.Full.RequestFactory());
            // Built from the two factories registered just above, so those registrations must stay
            // before this one.
            Mvx.RegisterSingleton(new RestSharp.Full.RestSharpSingleton(Mvx.Resolve<IRequestClientFactory>(), Mvx.Resolve<IRequestFactory>()));
            MvvmCross.Plugins.Messenger.PluginLoader.Instance.EnsureLoaded();

            // ConstructAndRegisterSingleton builds StateClearer immediately rather than on first
            // use.
            Mvx.ConstructAndRegisterSingleton<StateClearer, StateClearer>();
            Mvx.LazyConstructAndRegisterSingleton<Services.ISavePictureService, Services.SavePictureService>();
            Mvx.RegisterSingleton<IKeepAwakePlugin>(new KeepAwakeDroid());
            Mvx.RegisterSingleton<ILocalNotifier>(new LocalNotifierImplementation(typeof(ScheduledAlarmHandler)));
            Mvx.RegisterSingleton<IHud>(new Hud());
            // IAlert and IEditAlert each get their own AndroidAlert instance, so they share no
            // state.
            Mvx.RegisterSingleton<IAlert>(new AndroidAlert());
            Mvx.RegisterSingleton<Jallavik.Plugin.Alert.Abstractions.IAlert>(Jallavik.Plugin.Alert.CrossAlert.Current);
            Mvx.RegisterSingleton<IEditAlert>(new AndroidAlert());
            Mvx.RegisterSingleton<IDemoDetectorService>(new DemoDetectorService());
            Mvx.RegisterSingleton<IToast>(new AndroidToast());

            // Runs after the messenger plugin has been loaded above.
            _droidApp.SetupMessenger();
            LoggerHelper.Trace("### Android - InitializeFirstChance end");
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // The presenter MvvmCross uses is also registered as IFragmentPresenter, so other code
            // resolves this very instance.
            var presenter = new AndroidFragmentPresenter();
            Mvx.RegisterSingleton<IFragmentPresenter>(presenter);
            return presenter;
        }

        protected override void InitializeLastChance()
        {
            LoggerHelper.Trace("### Android - InitializeLastChance begin");
            base.InitializeLastChance();

            // This call is compiled out in builds without the RELEASE symbol because of the
            // Conditional attribute on InitializeAppCenter.
            InitializeAppCenter();
            // Constructed immediately, so the trace below reports the concrete type already built.
            Mvx.ConstructAndRegisterSingleton<ILocationSettings, LocationSettingsService>();
            LoggerHelper.Trace($"Registered ILocationSettings - {Mvx.Resolve<ILocationSettings>().GetType()}");
            Mvx.RegisterSingleton<ICoreConfigSettingsService>(new CoreConfigSettingsService());
            Mvx.LazyConstructAndRegisterSingleton<ISettingsService, AndroidSettingsService>();
            var cfgService = Mvx.Resolve<ICoreConfigSettingsService>();
            // The in-memory access token and user id are reset to empty on every startup.
            cfgService.AccessTokenInMemory = string.Empty;
            cfgService.UserId = string.Empty;

            Mvx.RegisterSingleton<IFontService>(new FontService(ApplicationContext.Assets));
            Mvx.RegisterSingleton<IImageResizerService>(new ImageResizerService());
            Mvx.RegisterSingleton<INetworkConnectionCheck>(new NetworkConnectionDroid());
            Mvx.RegisterSingleton<ISharePictureService>(new DroidSharePictureService());
            LoggerHelper.Trace("### Android - InitializeLastChance end");
            LoggerHelper.Trace($"MEMORY USED: { GC.GetTotalMemory(true) }");
            // These two run last, once every service above is registered and _app and _droidApp
            // are set.
            InitialiseLanguage();
            HandleVersionUpdates();
        }

        protected override MvxStringToTypeParser CreateStringToTypeParser()
        {
            var parser = base.CreateStringToTypeParser();

            // Each extra parser claims only its exact nullable type, e.g. DateTime? but not
            // DateTime.
            parser.ExtraParsers.Add(new DateTimeParser());
            parser.ExtraParsers.Add(new NullableDoubleParser());
            parser.ExtraParsers.Add(new QuickActionEnumParser());
            return parser;
        }

        /// <summary>
        /// Provide a custom attribute to add a binding for LayoutWidth
        /// </summary>
        /// <param name="registry"></param>
        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            // The custom bindings are registered before the base call adds the default ones.
            registry.RegisterCustomBindingFactory<ImageView>("LayoutWidth", v => new ImageViewLayoutWidthTargetBinding(v));
            ImageViewImageDrawableTargetBinding.Register(registry);
            ImageViewScaleTypeTargetBinding.Register(registry);

            base.FillTargetFactories(registry);

        }

        /// <summary>
        /// The extra assemblies let MvvmCross resolve these view types by name when inflating
        /// layout XML.
        /// </summary>
        protected override IEnumerable<Assembly> AndroidViewAssemblies 
            => new List<Assembly>(base.AndroidViewAssemblies)
            {
                typeof(AndroidX.DrawerLayout.Widget.DrawerLayout).Assembly,
                typeof(AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout).Assembly,
                typeof(RadCalendarView).Assembly,
            };

        /// <summary>
        /// Turns a navigation string into DateTime?: null or empty gives null, and anything else
        /// goes through DateTime.Parse with the current culture, which throws FormatException on
        /// unreadable input.
        /// </summary>
        public class DateTimeParser : MvxStringToTypeParser.IExtraParser
        {
            public bool Parses(Type t)
            {
                return t == typeof(DateTime?);
            }

            public object ReadValue(Type t, string input, string fieldOrParameterName)
            {
                if (string.IsNullOrEmpty(input))
                {
                    return null;
                }
                return DateTime.Parse(input);
            }
        }

        /// <summary>
        /// Same pattern for double?: e.g. "2.5" gives 2.5 where the current culture uses '.' as
        /// decimal separator, and empty gives null.
        /// </summary>
        public class NullableDoubleParser : MvxStringToTypeParser.IExtraParser
        {
            public bool Parses(Type t)
            {
                return t == typeof(double?);
            }

            public object ReadValue(Type t, string input, string fieldOrParameterName)
            {
                if (string.IsNullOrEmpty(input))
                {
                    return null;
                }

                return double.Parse(input);
            }
        }

        /// <summary>
        /// Enum.Parse matches member names case-sensitively and also accepts numeric strings; an
        /// unknown name throws ArgumentException.
        /// </summary>
        public class QuickActionEnumParser : MvxStringToTypeParser.IExtraParser
        {
            public bool Parses(Type t)
            {
                return t == typeof(DataServices.Facades.Models.Enums.QuickActionType?);
            }

            public object ReadValue(Type t, string input, string fieldOrParameterName)
            {
                if (string.IsNullOrEmpty(input))
                {
                    return null;
                }

                return Enum.Parse(typeof(DataServices.Facades.Models.Enums.QuickActionType), input);
            }
        }

        /// <summary>
        /// Same shape as QuickActionEnumParser, but for SystemStatus?.
        /// </summary>
        public class SystemStatusEnumParser : MvxStringToTypeParser.IExtraParser
        {
            public bool Parses(Type t)
            {
                return t == typeof(Core.Enums.SystemStatus?);
            }

            public object ReadValue(Type t, string input, string fieldOrParameterName)
            {
                if (string.IsNullOrEmpty(input))
                {
                    return null;
                }

                return Enum.Parse(typeof(Core.Enums.SystemStatus), input);
            }
        }

        /// <summary>
        /// Calls to this method are removed at compile time unless RELEASE is defined, so App
        /// Center starts only in release builds.
        /// </summary>
        [Conditional("RELEASE")]
        private void InitializeAppCenter()
        {
            // Analytics and Crashes are started together, using the secret from the resolved app
            // configuration.
            AppCenter.Start(Mvx.Resolve<IAppConfiguration>().Platform.AppCentreSecret, typeof(Analytics), typeof(Crashes));
            var settings = Mvx.Resolve<ISettings>();
            var trackingServices = Mvx.Resolve<ITrackingServicesWrapper>();
            trackingServices.SetAppCenterAnalyticsStatusAsync(settings.AnalyticsStatus).GetAwaiter().GetResult(); //Must use GetAwaiter GetResult instead of await here as it is blocking setup's main thread that this work on.
            trackingServices.SetAppCenterCrashesStatusAsync(settings.CrashesStatus).GetAwaiter().GetResult(); //Must use GetAwaiter GetResult instead of await here as it is blocking setup's main thread that this work on.
        }
    }
}
