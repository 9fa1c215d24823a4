/*
 * Declares one contract through which view models reach shared app services: navigation, alerts,
 * messaging, HUD, local storage, language, configuration, caches, analytics, logging and status.
 * Every member is read-only except the two cache services, which also have setters.
 */
using Jallavik.Plugin.Alert.Abstractions;
using Lantalia.App.Core.Services;
using MvvmCross.Plugins.Messenger;
using Jallavik.Plugins.Hud;
using Jallavik.LocalDataStore;
using Jallavik.Localisation;
using Lantalia.App.Core.Services.Config;
using Honeywell.AppAnalyticsService;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.CacheManager;
using Melralix.Status.Facade.Interfaces;
using MvvmCross.Localization;
using Jallavik.Plugin.Logger.Abstractions;
using IAlert = Jallavik.Plugin.Alert.Abstractions.IAlert;
namespace Lantalia.App.Core.ViewModels
{
    public interface IBaseIoCContainer
    {
        IMvxNavigationService NavigationService { get; }

        IAlert AlertService { get; }

        ILocationSettings LocationSettings { get; }

        IMvxMessenger MvxMessenger { get; }

        IHud Hud { get; }

        ILocalDataStore LocalDataStore { get; }

        ILanguageService LanguageService { get; }

        ICoreConfigSettingsService CoreConfigSettingsService { get; }

        /// <summary>
        /// Unlike the other members, this and the recordings cache below can be reassigned by any
        /// holder of the interface, so callers should not assume the instance stays the same
        /// between reads.
        /// </summary>
        CacheManager.IScheduleCacheService ScheduleCacheService { get; set; }

        IRecordingsCacheService RecordingsCacheService { get; set; }

        IDemoDetectorService DemoDetectorService { get; }

        IBackgroundAuthenticationService BackgroundAuthenticationService { get; }

        IAppAnalyticsService AppAnalyticsService { get; }

        ISettings Settings { get; }

        IMvxLanguageBinder LanguageTextSource { get; }

        IMelralixStatusFacade MelralixStatusFacade { get; }

        ILoggerService LoggerService { get; }
    }
}
