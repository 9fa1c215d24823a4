/*
 * Applies the user's selected server environments to the shared SharedConfig object.
 * UpdateAppConfiguration reads three environment names from preferences, defaulting to "PROD" when
 * none is stored, and looks each one up by name in the app configuration's lists. Only when all
 * three lookups succeed does it overwrite the SharedConfig fields and return true. Otherwise
 * SharedConfig keeps its previous values and the method returns false. Instance lazily creates one
 * ConfigHelper through Mvx IoC, so IAppConfiguration and IPreferences must be registered first.
 * The Get methods expose the same name lookup for a single environment.
 */
using System.Linq;
using MvvmCross.Platform;
using ExternalConfigurations;
using Lantalia.App.Config;
using Xamarin.Essentials.Interfaces;

namespace Lantalia.App.Core.Helpers
{
    public class ConfigHelper
    {
        private static ConfigHelper _localInstance;
        private readonly IAppConfiguration _appConfiguration;
        private readonly SharedConfig _sharedConfig;
        private readonly IPreferences _preferences;

        public ConfigHelper(IAppConfiguration appConfiguration, IPreferences preferences)
        {
            _appConfiguration = appConfiguration;
            // SharedConfig.Instance is captured once here, so every later write lands on that
            // object.
            _sharedConfig = SharedConfig.Instance;
            _preferences = preferences;
        }

        /// <summary>
        /// The first access constructs the helper through the IoC container and caches it in the
        /// static field, so later calls reuse the same instance and its captured dependencies.
        /// </summary>
        public static ConfigHelper Instance => _localInstance ?? (_localInstance = Mvx.IocConstruct<ConfigHelper>());

        public bool UpdateAppConfiguration()
        {
            var success = false;
            string lantaliaSelectedEnvironment = _preferences.Get("LANTALIA-ServerEnv-Key", "PROD");
            // Names are compared exactly, including case. If several entries share a name, the
            // first wins; if none matches, the result is null.
            var webApiEnvironmentItmem = _appConfiguration.Shared.LantaliaEnvironments.Where(x => x.Name == lantaliaSelectedEnvironment).FirstOrDefault<LantaliaEnvironment>();
            string tcSelectedEnvironment = _preferences.Get("TC-ServerEnv-Key", "PROD");            
            var tcEnvironmentItem = _appConfiguration.Shared.TcEnvironments.Where(x => x.Name == tcSelectedEnvironment).FirstOrDefault<TcEnvironment>();

            string statusApiSelectednvironment = _preferences.Get("Status-ServerEnv-Key", "PROD");
            var statusEnvironmentItem = _appConfiguration.Shared.StatusApiEnvironments.Where(x => x.Name == statusApiSelectednvironment).FirstOrDefault<StatusApiEnvironment>();
            
            // This check makes the update all-or-nothing. For example, a saved TC environment name
            // with no matching entry leaves every field, including the Lantalia and status ones,
            // unchanged.
            if (webApiEnvironmentItmem != null && tcEnvironmentItem != null && statusEnvironmentItem != null)
            {
                _sharedConfig.ApplicationId = webApiEnvironmentItmem.ApplicationId;
                _sharedConfig.AuthSecret = webApiEnvironmentItmem.AuthSecret;
                _sharedConfig.AuthHost = webApiEnvironmentItmem.AuthHost;
                _sharedConfig.WebAPIEndPoint = webApiEnvironmentItmem.WebApiEndPoint;
                _sharedConfig.AuthEndPoint = webApiEnvironmentItmem.AuthEndPoint;
                _sharedConfig.EulaLink = webApiEnvironmentItmem.EulaLink;
                _sharedConfig.ForgottenPasswordLink = webApiEnvironmentItmem.ForgottenPasswordLink;
                _sharedConfig.WebPortalLink = webApiEnvironmentItmem.WebPortalLink;
                _sharedConfig.MarketingLink = webApiEnvironmentItmem.MarketingLink;
                _sharedConfig.CreateAccountLink = webApiEnvironmentItmem.CreateAccountLink;
                _sharedConfig.DeleteAccountLink = webApiEnvironmentItmem.DeleteAccountLink;
                
                // TC values come only from the TC environment entry, independent of which Lantalia
                // environment was chosen.
                _sharedConfig.TcClientId = tcEnvironmentItem.TcClientId;
                _sharedConfig.TcAppSecret = tcEnvironmentItem.TcAppSecret;
                _sharedConfig.TcApiHost = tcEnvironmentItem.TcApiHost;
                _sharedConfig.TcAuthEndPoint = tcEnvironmentItem.TcAuthEndPoint;
                _sharedConfig.TcPark = tcEnvironmentItem.TcPark;
                _sharedConfig.SecurityWebPortalLink = tcEnvironmentItem.SecurityWebPortalLink;
                _sharedConfig.TcForgottenPasswordLink = tcEnvironmentItem.TcForgottenPasswordLink;

                // Status fields map from the entry's ApiEndPoint, StatusPageUrl and AppId
                // properties.
                _sharedConfig.StatusAPIEndPoint = statusEnvironmentItem.ApiEndPoint;
                _sharedConfig.StatusApiWebSite = statusEnvironmentItem.StatusPageUrl;
                _sharedConfig.StatusAppIdentifier = statusEnvironmentItem.AppId;
                
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Uses the same exact-name, first-match lookup as UpdateAppConfiguration, but takes the
        /// name from the caller instead of preferences and returns null when nothing matches.
        /// </summary>
        public LantaliaEnvironment GetLantaliaEnvironmentSettings(string selectedEnvironment) => _appConfiguration.Shared.LantaliaEnvironments.Where(x => x.Name == selectedEnvironment).FirstOrDefault();

        public TcEnvironment GetTcEnvironmentSettings(string selectedEnvironment) => _appConfiguration.Shared.TcEnvironments.Where(x => x.Name == selectedEnvironment).FirstOrDefault();
        public StatusApiEnvironment GetStatusApiEnvironment(string selectedEnvironment) => _appConfiguration.Shared.StatusApiEnvironments.Where(x => x.Name == selectedEnvironment).FirstOrDefault();
    }
}
