using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core.ViewModels.Settings.App
{
    /// <summary>
    /// The app settings screen that the front end's presenter and left menu host. Its layout
    /// supplies the content; nothing in the core navigates to it.
    /// </summary>
    public class AppSettingsViewModel : MvxViewModel
    {
    }
}
