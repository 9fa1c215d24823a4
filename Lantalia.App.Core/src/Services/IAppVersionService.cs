/*
 * Declares a check of the local app version against the config version, an update from config, and
 * a one-time migration check.
 */
using Honeywell.AppAnalyticsService;
using Newtonsoft.Json;
using Jallavik.LocalDataStore;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Services.Config;

namespace Lantalia.App.Core.Services
{
    public interface IAppVersionService
    {
        bool LocalVersionNeedsUpdating(string currentConfigAppVersion);
        void UpdateLocalVersionFromConfig();
        bool OneTimeDataMigrationRequried();
    }

    
}
