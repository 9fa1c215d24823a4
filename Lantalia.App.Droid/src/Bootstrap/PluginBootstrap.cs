/*
 * Empty bootstrap action classes that tie the MvvmCross messenger, visibility and color plugin
 * loaders into the app's plugin startup.
 */
using MvvmCross.Platform.Plugins;

namespace Lantalia.App.Droid.Bootstrap
{
    public class MessengerPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Messenger.PluginLoader>
    {
    }

    public class VisibilityPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Visibility.PluginLoader>
    {
    }
    
    public class ColorPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Color.PluginLoader>
    {
    }
}
