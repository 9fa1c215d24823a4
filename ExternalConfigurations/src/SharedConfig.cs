/*
 * Builds one shared settings object for talking to the remote API and web portal. The caller first
 * sets the static Platform, and the first read of Instance then runs the private constructor. That
 * constructor picks application credentials for the platform and derives every endpoint and link
 * from one API domain and two web base URLs. Readonly values are fixed once construction ends,
 * while the other public fields stay writable, so later code can replace them. The constants hold
 * limits and fixed values shared with callers.
 */
using System;

namespace ExternalConfigurations
{
    /// <summary>
    /// Chooses which credential pair SetPlatformApplicationCredentials hands back; Unknown is the
    /// unset state that the constructor rejects.
    /// </summary>
    public enum PlatformType
    {
        Mobile,
        Android,
        iOS,
        WebMain,
        WebHelp,
        IFTTT,
        Unknown,
        ContractorBoilerPortal,
        ConsumerBoilerPortal,
        Other,
    }

    public class SharedConfig
    {
        public const string VendorPrefix                   = "lantalia.emea.honeywell";
        public const string UserDataPrincipleLocationKey   = "PrincipleLocation";
        public const string HoneywellUrl                   = "www.comfortportal.example";
        public const int    ZoneNameCharacterLimit         = 20;
        public const double ConstHotWaterOn                = -273.15;
        public const double ConstHotWaterOff               = -274.15;
        public const double ConstSystemOff                 = -300.15;
        public const int    ConstZoneCurrentTempFailed     = 128;

        /// <summary>
        /// Several scopes held in one string, separated by single spaces.
        /// </summary>
        public readonly string AuthScope                   = "EMEA-V1-Basic EMEA-V1-Anonymous EMEA-V1-Get-Current-User-Account EMEA-V1-Contractor-Connections";
        public readonly string BuildTypeMsg;
        /// <summary>
        /// The constructor derives this and the following links, but since they are not readonly
        /// they can be reassigned afterward.
        /// </summary>
        public string WebAPIEndPoint;
        public string AuthEndPoint;
        public string AuthHost;
        public string EulaLink;
        public string ForgottenPasswordLink;
        public string WebPortalLink;
        public string CreateAccountLink;
        /// <summary>
        /// The constructor replaces this initializer value.
        /// </summary>
        public readonly string XamarinInsightsApiKey       = "<xamarin-insights-api-key-default>";
        public readonly string GoogleApiKey;
        public readonly string HockeyAppIdTouch;
        public readonly string HockeyAppIdDroid;
        // Set from the app's configuration file by ConfigHelper.UpdateAppConfiguration.
        public string MarketingLink;
        public string DeleteAccountLink;
        public string TcClientId;
        public string TcAppSecret;
        public string TcApiHost;
        public string TcAuthEndPoint;
        public string TcPark;
        public string SecurityWebPortalLink;
        public string TcForgottenPasswordLink;
        public string StatusAPIEndPoint;
        public string StatusApiWebSite;
        public string StatusAppIdentifier;

        private readonly string _baseApiUrl;
        private readonly string _apiDomain;
        private readonly string _baseEulaUrl;
        private readonly string _baseWebUrl;

        /// <summary>
        /// Filled by Instance on its first successful read; while it stays null, the next read
        /// tries to build a new instance.
        /// </summary>
        protected static SharedConfig LocalInstance;
        private SharedConfig()
        {
            // This check runs before anything else, so reading Instance while Platform is still
            // Unknown throws and leaves LocalInstance null; a later read, after Platform is set,
            // tries again.
            if (Platform == PlatformType.Unknown)
                throw new NotImplementedException("PLATFORM TYPE NOT SET! THE APP ID AND SECRECT ARE WORRIED!!PLEASE SET THIS AT THE ENTRY POINT OF THE APP/WEB APPBEFORE USING THE SHARED CONFIG INSTANCE.");

            GoogleApiKey          = "<google-analytics-tracking-id>";

            // Passing the fields as out arguments overwrites their initializer defaults. The pair
            // is chosen only once, so changing Platform after the first Instance read leaves the
            // credentials as they were.
            SetPlatformApplicationCredentials(out ApplicationId, out AuthSecret);

            // Fixed to Production here, so the switch below takes its default branch.
            var apiType = ApiType.Production;

            HockeyAppIdTouch      = "<hockeyapp-ios-app-id>";
            HockeyAppIdDroid      = "<hockeyapp-android-app-id>";

            XamarinInsightsApiKey = "<xamarin-insights-api-key>";

            switch (apiType)
            {
                case ApiType.Qa:
                    BuildTypeMsg   = "HWQA";
                    _apiDomain     = "qa-api.comfortportal.example/RenleTecQA";
                    _baseWebUrl    = "https://qa-international.comfortportal.example";
                    _baseEulaUrl   = "https://staging-info.comfortportal.example";
                    break;

                case ApiType.Staging:
                    BuildTypeMsg   = "HWSTAG";
                    _apiDomain     = "qa-api.comfortportal.example/RenleTecstage";
                    _baseWebUrl    = "https://staging-international.comfortportal.example";
                    _baseEulaUrl   = "https://staging-info.comfortportal.example";
                    break;

                default:
                    // Replaces the key assigned above only on this branch.
                    GoogleApiKey   = "<google-analytics-tracking-id-production>";
                    BuildTypeMsg   = "HWPROD";
                    _apiDomain     = "api.comfortportal.example";
                    _baseWebUrl    = "https://international.comfortportal.example";
                    _baseEulaUrl   = "https://info.comfortportal.example";
                    break;
            }

            _baseApiUrl        = "https://" + _apiDomain;
            WebAPIEndPoint     = _baseApiUrl + "/WebAPI/";
            AuthEndPoint       = _baseApiUrl + "/Auth/";
            // This has no scheme, and it keeps any path that is part of the domain, such as
            // "/RenleTecQA".
            AuthHost           = _apiDomain  + "/";
            // Ends with "?", so any text appended to it forms the query string.
            EulaLink           = _baseEulaUrl + "/eula?";
            ForgottenPasswordLink = _baseWebUrl + "/Account/ForgotPassword";
            WebPortalLink      = _baseWebUrl + "/Account/Login";
            CreateAccountLink  = _baseWebUrl + "/Account/Register";
        }

        private void SetPlatformApplicationCredentials(out string applicationId, out string authSecret)
        {
            // Android and iOS share the Mobile pair, and IFTTT gets the same pair as the default
            // branch, which also covers Other. Unknown never reaches this switch because the
            // constructor throws first.
            switch (Platform)
            {
                case PlatformType.Mobile:
                case PlatformType.Android:
                case PlatformType.iOS:
                    applicationId = "<mobile-application-id>";
                    authSecret    = "<mobile-auth-secret>";
                    break;
                case PlatformType.WebMain:
                    applicationId = "<web-main-application-id>";
                    authSecret    = "<web-main-auth-secret>";
                    break;
                case PlatformType.WebHelp:
                    applicationId = "<web-help-application-id>";
                    authSecret    = "<web-help-auth-secret>";
                    break;
                case PlatformType.IFTTT:
                    applicationId = "<default-application-id>";
                    authSecret    = "<default-auth-secret>";
                    break;

                case PlatformType.ConsumerBoilerPortal:
                    applicationId = "<consumer-portal-application-id>";
                    authSecret    = "<consumer-portal-auth-secret>";
                    break;

                case PlatformType.ContractorBoilerPortal:
                    applicationId = "<contractor-portal-application-id>";
                    authSecret    = "<contractor-portal-auth-secret>";
                    break;

                default:
                    applicationId = "<default-application-id>";
                    authSecret    = "<default-auth-secret>";
                    break;
            }
        }

        /// <summary>
        /// Creates the single instance on first read and returns the cached one after that;
        /// Platform must be set before this is first read.
        /// </summary>
        public static SharedConfig     Instance          => LocalInstance ?? (LocalInstance = new SharedConfig());

        /// <summary>
        /// These defaults last only until the constructor's out arguments replace them.
        /// </summary>
        public string ApplicationId = "<default-application-id>";
        public string AuthSecret = "<default-auth-secret>";
        /// <summary>
        /// Sent by the North America API wrappers; no configuration sets it.
        /// </summary>
        public string ApplicationIdNa;

        /// <summary>
        /// Must be assigned at the app's entry point before the first Instance read; only
        /// construction reads it, so later changes have no effect on an existing instance.
        /// </summary>
        public static PlatformType     Platform = PlatformType.Unknown;

        /// <summary>
        /// Selects which API domain, web base URL and build label the constructor uses.
        /// </summary>
        private enum ApiType
        {
            Qa,
            Staging,
            Production
        }
    }
}
