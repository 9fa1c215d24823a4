/*
 * Copies the weather view model's five display fields into a plain property bag and back again.
 * This lets the screen's state be held apart from the view model and reapplied later.
 */
using Android.Runtime;
using Android.OS;
using Android.App;
using Lantalia.App.Core;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using MvvmCross.Platform.Platform;
using Jallavik.Utilities;
using Newtonsoft.Json;
using MvvmCross.Binding.BindingContext;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Droid.Persistence
{
    /// <summary>
    /// Holds only plain settable properties and a parameterless constructor, with no behaviour and
    /// no reference back to the view model.
    /// </summary>
    public class WeatherViewModelState
    {
        public string CityName { get; set; }
        public string CurrentConditions { get; set; }
        public WeatherType Weather { get; set; }
        public string Temperature { get; set; }
        public bool HasWeather { get; set; }
    }

    public static class WeatherViewModelStore
    {
        public static void Restore(this WeatherViewModel viewModel, WeatherViewModelState state)
        {
            // Each field is assigned in turn through the view model's setters. The state must not
            // be null, because the first property read would throw.
            viewModel.CityName = state.CityName;
            viewModel.CurrentConditions = state.CurrentConditions;
            viewModel.Weather = state.Weather;
            viewModel.Temperature = state.Temperature;
            viewModel.HasWeather = state.HasWeather;
        }

        public static WeatherViewModelState Save(this WeatherViewModel viewModel)
        {
            // Each call returns a new object, so later changes to the view model do not change an
            // earlier snapshot.
            return new WeatherViewModelState()
            {
                CityName = viewModel.CityName,
                CurrentConditions = viewModel.CurrentConditions,
                Weather = viewModel.Weather,
                Temperature = viewModel.Temperature,
                HasWeather = viewModel.HasWeather
            };
        }
    }
}
