using Android.App;

namespace Lantalia.App.Droid.Services
{
    /// <summary>
    /// The main activity, registered by LeftMenuView for the alerts and toasts.
    /// </summary>
    public interface IMvxAndroidMainActivity
    {
        Activity Activity { get; }
    }
}
