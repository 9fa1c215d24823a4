/*
 * Groups the services that view models need into one object, so that a view model constructor
 * takes a single IBaseIoCContainer, as the help guide and error view models in this document do.
 * The constructor copies each argument into the property of the same type, and it does not check
 * any of them for null. Most properties are read-only after construction. The schedule cache,
 * recordings cache and background authentication services have public setters, so code holding the
 * container can replace them later.
 */
using Honeywell.AppAnalyticsService;
using MvvmCross.Localization;
using MvvmCross.Plugins.Messenger;
using Melralix.Status.Facade.Interfaces;
using Jallavik.LocalDataStore;
using Jallavik.Localisation;
using Jallavik.Plugin.Alert.Abstractions;
using Jallavik.Plugin.Logger.Abstractions;
using Jallavik.Plugins.Hud;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.Services.Config;
using IAlert = Jallavik.Plugin.Alert.Abstractions.IAlert;

namespace Lantalia.App.Core.ViewModels
{
    public class BaseIoCContainer : IBaseIoCContainer
    {
        public IMvxNavigationService NavigationService { get; }
        public IAlert AlertService { get; }
        public ILocationSettings LocationSettings { get; }
        public IMvxMessenger MvxMessenger { get; }
        public IHud Hud { get; }
        public ILocalDataStore LocalDataStore { get; }
        public ILanguageService LanguageService { get; }
        public ICoreConfigSettingsService CoreConfigSettingsService { get; }
        /// <summary>
        /// This property, the next one and BackgroundAuthenticationService are the only members
        /// with public setters. Every view model sharing this container instance sees a
        /// replacement.
        /// </summary>
        public IScheduleCacheService ScheduleCacheService { get; set; }
        public IRecordingsCacheService RecordingsCacheService { get; set; }
        public IDemoDetectorService DemoDetectorService { get; }
        public IBackgroundAuthenticationService BackgroundAuthenticationService { get; set; }
        public IAppAnalyticsService AppAnalyticsService { get; }
        public ISettings Settings { get; }
        public IMvxLanguageBinder LanguageTextSource { get; }
        public IMelralixStatusFacade MelralixStatusFacade { get; }
        public ILoggerService LoggerService { get; }

        /// <summary>
        /// The parameter order differs from the property order, so callers must pass services by
        /// position as declared here. Each argument is stored as given, including null.
        /// </summary>
        public BaseIoCContainer(IMvxNavigationService navigationService, IAlert alertService, IBackgroundAuthenticationService backgroundAuthenticationService, IAppAnalyticsService appAnalyticsService, ILocationSettings locationSettings, IMvxMessenger messenger, IHud hud, ILocalDataStore localDataStore, ILanguageService languageService, ICoreConfigSettingsService coreConfigSettingsService, IScheduleCacheService scheduleCacheService, IRecordingsCacheService recordingsCacheService, IDemoDetectorService demoDetectorService, ISettings settings, IMvxLanguageBinder languageTextSource, IMelralixStatusFacade melralixStatusFacade, ILoggerService loggerService)
        {
            NavigationService = navigationService;
            AlertService = alertService;
            BackgroundAuthenticationService = backgroundAuthenticationService;
            AppAnalyticsService = appAnalyticsService;
            LocationSettings = locationSettings;
            MvxMessenger = messenger;
            Hud = hud;
            LocalDataStore = localDataStore;
            LanguageService = languageService;
            CoreConfigSettingsService = coreConfigSettingsService;
            ScheduleCacheService = scheduleCacheService;
            DemoDetectorService = demoDetectorService;
            RecordingsCacheService = recordingsCacheService;
            this.Settings = settings;
            LanguageTextSource = languageTextSource;
            MelralixStatusFacade = melralixStatusFacade;
            LoggerService = loggerService;
        }
    }
}
