using Android.App;
using MvvmCross.Plugins.Visibility;
using Lantalia.App.Core.Helpers;

namespace Lantalia.App.Droid.Services
{
    public class MvxAndroidMainActivity : IMvxAndroidMainActivity
    {
        private readonly Activity _mainActivity;
        /// @brief Constructor for MvxAndroidMainActivity.
        /// @param mainActivity The reference to the main activity.
        public MvxAndroidMainActivity(Activity mainActivity)
        {
            // Assigns the provided main activity to the _mainActivity field.
            _mainActivity = mainActivity;
        }

        /// <summary>
        /// Returns the activity passed to the constructor. This object holds that reference for as
        /// long as it lives.
        /// </summary>
        public Activity Activity => _mainActivity;
    }
}
