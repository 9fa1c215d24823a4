/*
 * Has MvvmCross load the Messenger plugin through its PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Messenger;

namespace LocalDataStore.Droid.Bootstrap
{
    public class MessengerPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {

    }
}
