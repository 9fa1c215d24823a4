/*
 * Registers the app's services with the MvvmCross container and picks its first view model. The
 * static RegisterConfig and RegisterLoggerService methods can run before any App instance exists.
 * Initialize scans a run of assemblies and registers their creatable classes, chosen mostly by
 * name suffix, as lazy singletons, then adds a few explicit registrations. PostAppSetup loads the
 * localised strings and registers the start view model. All state is shared through the static Mvx
 * container, and lazy singletons are only built on first Resolve, so their constructor
 * dependencies may be registered in any order within Initialize.
 */
#region

using System;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Localization;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using LocalDataStore.Interfaces;
using RestSharp.Shim;
using Jallavik.AuthorisationApi;
using Jallavik.AuthorisationApi.OAuth;
using Jallavik.Localisation;
using Jallavik.Utilities;
using Jallavik.Weather;
using Jallavik.Weather.OpenWeatherMap;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.Services.Config;
using Lantalia.App.Core.ViewModels;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Lantalia.AppFacade;

#endregion

namespace Lantalia.App.Core
{
    public class App : MvxApplication
    {
        /// <summary>
        /// Set to true as Initialize begins; this class never sets it back to false.
        /// </summary>
        public static bool IsInitialising = false;

        public App()
        {
        }

        /// <summary>
        /// Static, so it needs no App instance. It deletes the whole local database and sets the
        /// in-memory access token and user id to empty strings, not null; each service is skipped
        /// if it resolves to null.
        /// </summary>
        public static void ClearCredentialsAppData()
        {
            var localDataStore = Mvx.Resolve<ILocalDataStore>();

            var config = Mvx.Resolve<ICoreConfigSettingsService>();

            if (localDataStore != null)
                localDataStore.DeleteDatabase();

            if (config != null)
            {
                config.AccessTokenInMemory = string.Empty;
                config.UserId = string.Empty;
            }
        }

        /// <summary>
        /// The platform's app configuration, registered before anything reads it.
        /// </summary>
        public static void RegisterConfig(Lantalia.App.Config.IAppConfiguration appConfiguration)
        {
            // The generic type is inferred from the parameter, so the instance is registered under
            // IAppConfiguration rather than its concrete class.
            Mvx.RegisterSingleton(appConfiguration);
        }

        /// <summary>
        /// The platform hands in its configuration files; the configuration is read from them.
        /// </summary>
        public static void RegisterConfig(Lantalia.App.Config.IAppConfigurationFile appConfigurationFile)
        {
            // Builds the configuration from the platform's file source, a deserializer, a crypto
            // helper, the configured password and the shared and platform file names, then
            // registers it through the other overload.
            RegisterConfig(new Lantalia.App.Config.AppConfiguration(appConfigurationFile, new Lantalia.App.Config.ConfigDeserializer(), new Lantalia.App.Config.Crypto(),
                Lantalia.App.Config.AppConstants.Configuration.Password, Lantalia.App.Config.AppConstants.Configuration.SharedFileName, Lantalia.App.Config.AppConstants.Configuration.PlatformFileName));
        }

        /// <summary>
        /// The logger; the platform registers its ILoggerServiceConfig first.
        /// </summary>
        public static void RegisterLoggerService()
        {
            // Lazy, so the logger and its constructor dependencies are resolved on first use, not
            // during this call.
            Mvx.LazyConstructAndRegisterSingleton<Jallavik.Plugin.Logger.Abstractions.ILoggerService, Jallavik.Plugin.Logger.LoggerService>();
            // Sends MvvmCross trace output, such as the Initialize begin and end lines, to
            // DebugTrace.
            Mvx.LazyConstructAndRegisterSingleton<IMvxTrace, DebugTrace>();
        }

        /// <summary>
        /// Overrides the method to determine and create the default ViewModel Locator.
        /// </summary>
        /// <returns></returns>
        protected override IMvxViewModelLocator CreateDefaultViewModelLocator()
        {
            // MvvmCross uses the returned locator to find and build view models when navigating.
            return new SMViewModelLocator();
        }

        /// <summary>
        /// Override this Initialize method to register the lazy instantiation of all our services.
        /// </summary>
        public override void Initialize()
        {
            IsInitialising = true;

            MvxTrace.Trace("### App.Initialize begin");

            // Resolves IMvxMessenger, so the messenger must already be registered when Initialize
            // runs.
            HideEmptySubscriptionMessages();

            // Each block below reaches an assembly through a type known to live in it, then takes
            // its creatable classes (non-abstract, with a public constructor) whose names end in a
            // given suffix. AsInterfaces maps each class to every interface it implements, and
            // RegisterAsLazySingleton makes one shared instance on first Resolve.
            var servicesAssembly = typeof(ISerialisationService).GetTypeInfo().Assembly;

            var serviceTypes = servicesAssembly.CreatableTypes().Where(t => t.Name.EndsWith("Service"));

            serviceTypes.AsInterfaces().RegisterAsLazySingleton();

            var localisationAssembly = typeof(ILanguageService).GetTypeInfo().Assembly;

            var localisationTypes = localisationAssembly.CreatableTypes().Where(t => t.Name.EndsWith("Service"));

            localisationTypes.AsInterfaces().RegisterAsLazySingleton();

            var appCoreAssembly = typeof(ILocationSettings).GetTypeInfo().Assembly;

            // This assembly contributes three suffixes: Service, Broker and Api.
            var appCoreTypes = appCoreAssembly.CreatableTypes().Where(t => t.Name.EndsWith("Service") || 
                t.Name.EndsWith("Broker") || t.Name.EndsWith("Api"));

            appCoreTypes.AsInterfaces().RegisterAsLazySingleton();

            var facadesLantaliaAppFacadeAssembly = typeof(AuthorisationFacade).GetTypeInfo().Assembly;

            var facadesLantaliaAppFacadeTypes = facadesLantaliaAppFacadeAssembly.CreatableTypes().Where(t => t.Name.EndsWith("Facade"));

            facadesLantaliaAppFacadeTypes.AsInterfaces().RegisterAsLazySingleton();

            var facadesAssembly = typeof(IAuthorisationFacade).GetTypeInfo().Assembly;

            var facadesTypes = facadesAssembly.CreatableTypes().Where(t => t.Name.EndsWith("Facade"));

            facadesTypes.AsInterfaces().RegisterAsLazySingleton();

            // EndingWith is MvvmCross's suffix filter, the same test as the Where(EndsWith) form
            // above.
            typeof(Honeywell.DataServices.Tc.FacadeApi.SecurityAuthorisationFacade).GetTypeInfo().Assembly.CreatableTypes().EndingWith("Facade").AsInterfaces().RegisterAsLazySingleton();
            var tcApiTypes = typeof(Obdalia.ApiWrapper.TcApiHelper).GetTypeInfo().Assembly.CreatableTypes();
            // Api classes here are registered twice, under their interfaces and under their own
            // class, so either can be resolved. Helper classes are resolvable only by class.
            tcApiTypes.EndingWith("Api").AsInterfaces().RegisterAsLazySingleton();
            tcApiTypes.EndingWith("Helper").AsTypes().RegisterAsLazySingleton();
            tcApiTypes.EndingWith("Api").AsTypes().RegisterAsLazySingleton();

            var restSharpShimAssembly = typeof(RestSharpSingletonBase).GetTypeInfo().Assembly;

            var restSharpShimInterfacesTypes = restSharpShimAssembly.CreatableTypes().EndingWith("Factory");

            // Factory classes are resolved through their interfaces, while the Base classes below
            // are registered under their concrete types.
            restSharpShimInterfacesTypes.AsInterfaces().RegisterAsLazySingleton();

            restSharpShimInterfacesTypes = restSharpShimAssembly.CreatableTypes().EndingWith("Base");

            restSharpShimInterfacesTypes.AsTypes().RegisterAsLazySingleton();

            var restSharpWeatherShimAssembly = typeof(RestSharpWeatherSingletonBase).GetTypeInfo().Assembly;

            var restSharpWeatherShimInterfacesTypes = restSharpWeatherShimAssembly.CreatableTypes().EndingWith("Factory");

            restSharpWeatherShimInterfacesTypes.AsInterfaces().RegisterAsLazySingleton();

            restSharpWeatherShimInterfacesTypes = restSharpWeatherShimAssembly.CreatableTypes().EndingWith("Base");

            restSharpWeatherShimInterfacesTypes.AsTypes().RegisterAsLazySingleton();

            // No name filter here: every creatable class in this assembly becomes a lazy singleton
            // under its own type.
            var restWrapperAssembly = typeof(Helper).GetTypeInfo().Assembly;

            var restWrapperTypes = restWrapperAssembly.CreatableTypes();

            restWrapperTypes.AsTypes().RegisterAsLazySingleton();

            var facadedemoAppAssembly = typeof(IDemoService).GetTypeInfo().Assembly;

            var facadedemoAppInterfacesTypes = facadedemoAppAssembly.CreatableTypes().EndingWith("Service");

            facadedemoAppInterfacesTypes.AsInterfaces().RegisterAsLazySingleton();

            var sparkAssembly = typeof(ILocationApi).GetTypeInfo().Assembly;

            var sparkInterfacesTypes = sparkAssembly.CreatableTypes().EndingWith("Api");

            sparkInterfacesTypes.AsInterfaces().RegisterAsLazySingleton();

            var restWeatherWrapperAssembly = typeof(WeatherHelper).GetTypeInfo().Assembly;

            var restWeatherWrapperTypes = restWeatherWrapperAssembly.CreatableTypes();

            restWeatherWrapperTypes.AsTypes().RegisterAsLazySingleton();

            var weatherAppAssembly = typeof(WeatherForcastApi).GetTypeInfo().Assembly;

            var weatherAppInterfacesTypes = weatherAppAssembly.CreatableTypes().EndingWith("Api");

            weatherAppInterfacesTypes.AsInterfaces().RegisterAsLazySingleton();

            var weatherIAppAssembly = typeof(IWeatherForcastApi).GetTypeInfo().Assembly;

            var weatherIAppInterfacesTypes = weatherIAppAssembly.CreatableTypes().EndingWith("Api");

            weatherIAppInterfacesTypes.AsInterfaces().RegisterAsLazySingleton();

            var oauthHelperAssembly = typeof(AuthorisationHelper).GetTypeInfo().Assembly;

            var oauthHelperTypes = oauthHelperAssembly.CreatableTypes();

            oauthHelperTypes.AsTypes().RegisterAsLazySingleton();

            var oauthApiAssembly = typeof(AuthorisationApi).GetTypeInfo().Assembly;

            var oauthApiInterfacesTypes = oauthApiAssembly.CreatableTypes().EndingWith("Api");

            oauthApiInterfacesTypes.AsInterfaces().RegisterAsLazySingleton();

            var oauthIApiAssembly = typeof(IAuthorisationApi).GetTypeInfo().Assembly;

            var oauthIApiInterfacesTypes = oauthIApiAssembly.CreatableTypes().EndingWith("Api");

            oauthIApiInterfacesTypes.AsInterfaces().RegisterAsLazySingleton();

            // Registered eagerly: the instance is created here. Because the type is inferred, it
            // is resolvable as TemperatureColorService, not through an interface.
            Mvx.RegisterSingleton(new TemperatureColorService());
            // Classes ending in Store in the local data store assembly are registered under their
            // interfaces.
            typeof(Jallavik.LocalDataStore.LocalDataStore).GetTypeInfo().Assembly.CreatableTypes().EndingWith("Store").AsInterfaces().RegisterAsLazySingleton();
            Mvx.LazyConstructAndRegisterSingleton<IBaseIoCContainer, BaseIoCContainer>();
            // Also eager: a single LanguageTextSource instance serves as the language binder.
            Mvx.RegisterSingleton<IMvxLanguageBinder>(new LanguageTextSource());
            // This overload takes a factory, so the status facade, its API client and the
            // HttpClient it holds are built once, on first Resolve.
            Mvx.RegisterSingleton<Melralix.Status.Facade.Interfaces.IMelralixStatusFacade>(() => new Melralix.Status.Facade.MelralixStatusFacade(new Melralix.Status.Api.Wrapper.MelralixStatusApiClient(new System.Net.Http.HttpClient())));
            // The date and string helpers are resolved through their interfaces and built lazily.
            Mvx.LazyConstructAndRegisterSingleton<Helpers.IDateUtils, DateTimeWrapper>();
            Mvx.LazyConstructAndRegisterSingleton<Helpers.IStringUtils, Helpers.StringUtilsWrapper>();

            MvxTrace.Trace("### App.Initialize end");
        }

        /// <summary>
        /// Subscribes a no-op handler so that subscriber-change messages always have a receiver.
        /// </summary>
        private void HideEmptySubscriptionMessages()
        {
            var messengerService = Mvx.Resolve<IMvxMessenger>();

            // MvxReference.Strong keeps the lambda alive. With the default weak reference, nothing
            // else would own the handler, so it could be garbage-collected and the subscription
            // lost.
            messengerService.Subscribe<MvxSubscriberChangeMessage>(message => { }, MvxReference.Strong);
        }

        /// <summary>
        /// Loads the strings for the current language and registers the first View to appear.
        /// </summary>
        public void PostAppSetup()
        {
            var lanService = Mvx.Resolve<ILanguageService>();

            // Loads strings from the given resource namespace in the language the language service
            // currently reports.
            var stringLoader = new StringLoader(lanService.GetLanguage(),
                "Jallavik.Localisation.Resources");

            // The service receives the loader's supported codes before GetValidLanguageCode is
            // asked for the resource culture.
            lanService.SetLanguageCodes(stringLoader.GetSupportLanguageCodes());
            Resources.LocalStrings.LocalStrings.Culture = new System.Globalization.CultureInfo(lanService.GetValidLanguageCode());

            // Registered here, after Initialize, not as part of it.
            Mvx.RegisterSingleton<IStringLoader>(stringLoader);

            // The presence of an IIsAndroidService registration selects the start screen:
            // LeftMenuViewModel when it is registered, RootViewModel otherwise.
            if (Mvx.CanResolve<IIsAndroidService>())
                RegisterAppStart<LeftMenuViewModel>();
            else
                RegisterAppStart<RootViewModel>();
        }
    }
}
