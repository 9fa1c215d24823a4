/*
 * MvvmCross calls Load, which registers one shared AppVersionDroid instance as the IAppVersion
 * service.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace Jallavik.MvvmCross.Plugins.AppVersion.Droid
{
    #region Plugin

    public class Plugin : IMvxPlugin
    {
        public Plugin()
        {
        }

        public void Load()
        {
            Mvx.RegisterSingleton<IAppVersion>(new AppVersionDroid());
        }
    }
    #endregion
}
