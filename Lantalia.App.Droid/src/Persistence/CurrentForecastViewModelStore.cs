/*
 * Keeps the current-forecast screen's displayed values in persisted settings. Save copies them
 * from the view model into a new state object and writes it through AndroidSettingsHelper. Restore
 * loads that object and copies each value back. The state class mirrors the view model property
 * for property, so a new persisted value needs adding to the state class and to both copy lists.
 * Restore does not read its Bundle argument; the data always comes from the settings helper.
 */
using System.Collections.Generic;
using Android.OS;
using MvvmCross.Platform.Platform;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Persistence
{
    /// <summary>
    /// Property bag holding a copy of every forecast value that Save and Restore carry between the
    /// view model and AndroidSettingsHelper.
    /// </summary>
    internal class CurrentForecastViewModelState
    {
        public string Date { get; set; }
        public string LocationName { get; set; }
        public WeatherType Weather { get; set; }
        public string WeatherForecast { get; set; }
        public string CurrentTemperature { get; set; }
        public string CurrentTempTitle { get; set; }
        public double WindStrength { get; set; }
        public string WindDirection { get; set; }
        public int Humidity { get; set; }
        public double ChanceOfRain { get; set; }
        /// <summary>
        /// The list is passed by reference: Save stores the view model's own list, and Restore
        /// hands the loaded list straight back.
        /// </summary>
        public List<FutureForecastViewModel> FutureForecast { get; set; }
        public string WindStrengthUnit { get; set; }
        public string HumidityLabel { get; set; }
        public string ChanceOfRainLabel { get; set; }
    }

    public static class CurrentForecastViewModelStore
    {
        public static void Restore(this CurrentForecastViewModel viewModel, Bundle inState) {
            MvxTrace.Trace("CurrentForecastViewModelStore.Restore");

            var state = AndroidSettingsHelper<CurrentForecastViewModelState>.EnsureLoaded();
            // When EnsureLoaded yields null, the view model keeps its current values.
            if (state != null)
            {
                viewModel.Date = state.Date;
                viewModel.LocationName = state.LocationName;
                viewModel.Weather = state.Weather;
                viewModel.WeatherForecast = state.WeatherForecast;
                viewModel.CurrentTemperature = state.CurrentTemperature;
                viewModel.CurrentTempTitle = state.CurrentTempTitle;
                viewModel.WindStrength = state.WindStrength;
                viewModel.WindDirection = state.WindDirection;
                viewModel.Humidity = state.Humidity;
                viewModel.ChanceOfRain = state.ChanceOfRain;
                viewModel.FutureForecast = state.FutureForecast;
                viewModel.WindStrengthUnit = state.WindStrengthUnit;
                viewModel.HumidityLabel = state.HumidityLabel;
                viewModel.ChanceOfRainLabel = state.ChanceOfRainLabel;
            }

            MvxTrace.Trace("CurrentForecastViewModelStore.Restore finished");
        }

        public static void Save(this CurrentForecastViewModel viewModel) {
            MvxTrace.Trace("CurrentForecastViewModelState.Save");

            // Save replaces the helper's Settings with a new object each time instead of updating
            // the existing one.
            AndroidSettingsHelper<CurrentForecastViewModelState>.Settings = new CurrentForecastViewModelState {
                Date = viewModel.Date,
                LocationName = viewModel.LocationName,
                Weather = viewModel.Weather,
                WeatherForecast = viewModel.WeatherForecast,
                CurrentTemperature = viewModel.CurrentTemperature,
                CurrentTempTitle = viewModel.CurrentTempTitle,
                WindStrength = viewModel.WindStrength,
                WindDirection = viewModel.WindDirection,
                Humidity = viewModel.Humidity,
                ChanceOfRain = viewModel.ChanceOfRain,
                FutureForecast = viewModel.FutureForecast,
                WindStrengthUnit = viewModel.WindStrengthUnit,
                HumidityLabel = viewModel.HumidityLabel,
                ChanceOfRainLabel = viewModel.ChanceOfRainLabel,
            };
            // Settings is assigned just above so that the new values are the ones written here.
            AndroidSettingsHelper<CurrentForecastViewModelState>.Save();

            MvxTrace.Trace("CurrentForecastViewModelState.Save finished");
        }
    }
}
