/*
 * Saves and restores only the shared location fields of a room list view model, using the base
 * state type with AndroidSettingsHelper. Restore does nothing without a bundle, and neither method
 * reads its optional bundle otherwise.
 */
using Android.OS;
using MvvmCross.Platform.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Persistence
{
    public static class RoomListViewModelStore
    {
        public static void Restore(this RoomListViewModel viewModel, Bundle inState = null)
        {
            if (inState == null)
                return;

            MvxTrace.Trace("LocationViewModelStore.Restore");

            var state = AndroidSettingsHelper<LocationBaseViewModelState>.EnsureLoaded();
            LocationBaseViewModelStore.Restore(viewModel, state);
        }

        public static void Save(this RoomListViewModel viewModel, Bundle outState = null)
        {
            MvxTrace.Trace("LocationViewModelStore.Save");

            var state = AndroidSettingsHelper<LocationBaseViewModelState>.Settings;
            // The settings object is filled in place and then written, in the same order as
            // LocationViewModelStore.Save.
            LocationBaseViewModelStore.Save(viewModel, state);
            AndroidSettingsHelper<LocationBaseViewModelState>.Save();
        }
    }
}
