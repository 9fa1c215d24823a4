/*
 * Saves and restores a location screen's view model through AndroidSettingsHelper, using a state
 * type that extends the base location state. Each direction first handles the shared fields
 * through LocationBaseViewModelStore, then the location-specific ones, and passes the nested
 * weather view model to WeatherViewModelStore.
 */
using Android.OS;
using MvvmCross.Platform.Platform;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Persistence
{
    internal class LocationViewModelState : LocationBaseViewModelState
    {
        public string LocationName { get; set; }
        public string LocationCity { get; set; }
        public WeatherViewModelState WeatherViewModelState { get; set; }
        public WeatherType Weather { get; set; }
        public bool IsLoadFromSave { get; set; }
    }

    public static class LocationViewModelStore
    {
        public static void Restore(this LocationViewModel viewModel, Bundle inState)
        {
            // Restore runs only when Android passes a saved bundle. The bundle's contents are
            // never read.
            if (inState == null)
                return;

            MvxTrace.Trace("LocationViewModelStore.Restore");

            // The values come from the settings helper, so they reflect the last Save whatever
            // bundle was passed.
            var state = AndroidSettingsHelper<LocationViewModelState>.EnsureLoaded();
            LocationBaseViewModelStore.Restore(viewModel, state);
            viewModel.LocationName = state.LocationName;
            viewModel.LocationCity = state.LocationCity;
            WeatherViewModelStore.Restore(viewModel.WeatherViewModel, state.WeatherViewModelState);
            viewModel.Weather = state.Weather;
            viewModel.IsLoadFromSave = state.IsLoadFromSave;
        }

        public static void Save(this LocationViewModel viewModel, Bundle outState)
        {
            MvxTrace.Trace("LocationViewModelStore.Save");

            // Unlike the forecast store, Save updates the helper's existing Settings object in
            // place and then writes it.
            var state = AndroidSettingsHelper<LocationViewModelState>.Settings;
            LocationBaseViewModelStore.Save(viewModel, state);
            state.LocationName = viewModel.LocationName;
            state.LocationCity = viewModel.LocationCity;
            state.WeatherViewModelState = WeatherViewModelStore.Save(viewModel.WeatherViewModel);
            state.Weather = viewModel.Weather;
            state.IsLoadFromSave = viewModel.IsLoadFromSave;
            AndroidSettingsHelper<LocationViewModelState>.Save();
        }
    }
}
