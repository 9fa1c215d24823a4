using Android.Views;
using Plugin.CurrentActivity;

namespace Jallavik.Plugins.KeepAwake.Droid
{
    /// <summary>
    /// Android side of IKeepAwakePlugin: keeps the screen on by the keep-screen-on flag of the
    /// current activity's window.
    /// </summary>
    public class KeepAwakeDroid : IKeepAwakePlugin
    {
        public void SetKeepAwake()
        {
            CrossCurrentActivity.Current.Activity?.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
        }

        public void ResetKeepAwake()
        {
            CrossCurrentActivity.Current.Activity?.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
        }
    }
}
