/*
 * Immutable holder for two platform-specific keys; Json.NET fills it through the constructor,
 * matching parameter names to JSON properties.
 */
namespace Lantalia.App.Config
{
    public class ConfigurationPlatform
    {
        public string AppCentreSecret { get; }
        public string LocalyticsKey { get; }

        public ConfigurationPlatform(string appCentreSecret, string localyticsKey)
        {
            AppCentreSecret = appCentreSecret;
            LocalyticsKey = localyticsKey;
        }
    }
}
