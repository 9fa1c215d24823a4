/*
 * Exposes the two loaded configuration sections read-only to consumers.
 */
namespace Lantalia.App.Config
{
    public interface IAppConfiguration
    {
        ConfigurationShared Shared { get; }
        ConfigurationPlatform Platform { get; }
    }
}
