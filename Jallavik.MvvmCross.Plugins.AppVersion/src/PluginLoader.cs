/*
 * Loads the plugin through MvvmCross: EnsureLoaded resolves the plugin manager from the Mvx
 * container, then asks it to load the platform adaptation keyed by this loader type.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace Jallavik.MvvmCross.Plugins.AppVersion
{
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public PluginLoader()
        {
        }

        public void EnsureLoaded()
        {
            var manager = Mvx.Resolve<IMvxPluginManager>();
            manager.EnsurePlatformAdaptionLoaded<PluginLoader>();
        }
    }
}
