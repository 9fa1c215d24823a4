// Stand-in for the MvvmCross 5 Color and Visibility plug-in loaders (MvvmCross.Plugins.Color,
// MvvmCross.Plugins.Visibility). Both plug-ins only hold platform value converters, so their loaders
// load the platform adaptation if one is present and nothing else.
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.Color
{
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() => Mvx.Resolve<IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>();
    }
}

namespace MvvmCross.Plugins.Visibility
{
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() => Mvx.Resolve<IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>();
    }
}
