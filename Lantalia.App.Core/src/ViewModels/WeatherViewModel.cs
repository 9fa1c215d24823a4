/*
 * Weather panel view model. The constructor resolves its services, reads and trims the location's
 * city and country, then starts a lookup at once. MakeApiCall builds a location query.
 * GetWeatherAsync then runs on the thread pool to resolve that query to a location id, fetch
 * today's forecast and fill CityName, Temperature, Weather and CurrentConditions, or to mark
 * weather unavailable on any failure. ShowWeatherForecast opens the forecast screen only when
 * HasWeather is true, and otherwise shows an alert.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using Jallavik.Weather.Demo;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using MvvmCross.Platform;
using Jallavik.Localisation;
using Jallavik.Weather;
using Jallavik.Weather.Requests;
using WeatherType = Lantalia.App.Core.Enums.WeatherType;

namespace Lantalia.App.Core.ViewModels
{
    public class WeatherViewModel : MvxViewModel
    {
        private readonly IMvxMessenger _mvxMessenger;
        private readonly IAlert _alert;
        private readonly ILocationSettings _locationSettings;
        private ILanguageService _languageService;
        private string _city;
        private string _country;
        private IWeatherForcastApi _weatherService;
        private RequestBase _requestBase;
        private ForcastRequest _forcastRequest;
        private string _cityName;
        private string _currentConditions;
        private WeatherType _weather;
        private string _temperature;
        private bool _isLoading;
        private bool _hasWeather;

        public WeatherViewModel()
        {
            _weatherService = Mvx.Resolve<IWeatherForcastApi>();
            _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
            _alert = Mvx.Resolve<IAlert>();
            _locationSettings = Mvx.Resolve<ILocationSettings>();
            _languageService = Mvx.Resolve<ILanguageService>();
            // LocationCity and LocationCountry must be non-null here, because Trim is called on
            // them directly and would throw.
            _city = _locationSettings.LocationCity.Trim();
            _country = _locationSettings.LocationCountry.Trim();
            MakeApiCall();
        }

        public void MakeApiCall()
        {
            // With no resolved weather service nothing happens, and both IsLoading and HasWeather
            // stay false.
            if (_weatherService != null)
            {
                MvxTrace.Trace("weatherService: {0}", _weatherService);
                MvxTrace.Trace("ILocationSettings type: {0} city: {1} country: {2}", _locationSettings.GetType(), _city, _country);
                CityName = _city.ToUpper();
                string languageCode = _languageService.GetValidLanguageCode();
                // _requestBase is kept in a field because GetWeatherAsync reuses it for the
                // forecast request. IsLive and Details are both off.
                _requestBase = new RequestBase { LanguageCode = languageCode, IsLive = false, Details = false };
                var locationRequest = new LocationRequest(_requestBase);
                // City and country are joined with a comma, so "Paris" and "France" give "Paris,
                // France".
                locationRequest.Query = _city.Trim() + ", " + _country.Trim();
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
                IsLoading = true;
                // The task is neither awaited nor stored, so MakeApiCall returns at once.
                // GetWeatherAsync's own catch is the only error handling for it.
                Task.Run(async () => await GetWeatherAsync(locationRequest));
            }
        }

        private async Task GetWeatherAsync(LocationRequest locationRequest)
        {
            try
            {
                // The activity indicator is switched off before either request starts, on both the
                // success and failure paths.
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
                var locationTask = _weatherService.GetLocationsAsync(locationRequest);
                var location = await locationTask;
                // The forecast request reuses the language and flags of the location request and
                // is keyed by the found location's Id.
                _forcastRequest = new ForcastRequest(_requestBase) { Location = location.Id };
                MvxTrace.Trace("ILocationSettings type: {0} city: {1} country: {2}", _locationSettings.GetType(), _city, _country);
                CityName = _city.ToUpper();
                var forecastTask = _weatherService.GetForecastTodayAsync(_forcastRequest);
                var forecast = await forecastTask;
                // N0 rounds to a whole number with the current culture's grouping, so 21.6 becomes
                // "22°".
                Temperature = string.Format("{0:N0}", forecast.Temperature) + "°";
                // The forecast's numeric Icon is cast directly, so its numbering must match
                // WeatherType's values.
                Weather = (WeatherType)forecast.Icon;
                CurrentConditions = "WeatherCurrentConditions".Local();
                // HasWeather is set only after every field is filled, and ShowWeatherForecast
                // checks it.
                HasWeather = true;
                IsLoading = false;
            }
            catch
            {
                // Any exception from either lookup lands here. Clearing HasWeather means a tap
                // shows the unavailable alert instead of navigating.
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
                CurrentConditions = "LocationWeatherViewUnavailableStatus".Local().ToUpper();
                IsLoading = false;
                HasWeather = false;
            }
        }

        /// <summary>
        /// Replacing the service after construction does not redo the lookup; MakeApiCall must be
        /// called again.
        /// </summary>
        public IWeatherForcastApi WeatherService { get { return _weatherService; } set { _weatherService = value; } }

        public ForcastRequest ForecastRequest
        {
            get { return _forcastRequest; }
            set { _forcastRequest = value; }
        }

        public string CityName
        {
            get { return _cityName; }
            set
            {
                _cityName = value;
                RaisePropertyChanged(() => CityName);
            }
        }

        public string CurrentConditions
        {
            get { return _currentConditions; }
            set { 
                _currentConditions = value;
                RaisePropertyChanged(() => CurrentConditions);
            }
        }

        public WeatherType Weather
        {
            get { return _weather; }
            set { 
                _weather = value;
                RaisePropertyChanged(() => Weather);
            }
        }

        public string Temperature
        {
            get { return _temperature; }
            set
            {
                _temperature = value;
                RaisePropertyChanged(() => Temperature);
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public bool HasWeather
        {
            get { return _hasWeather; }
            set
            {
                _hasWeather = value;
                RaisePropertyChanged(() => HasWeather);
            }
        }

        /// <summary>
        /// Each read builds a new MyCommand. The analytics event is published on every tap, before
        /// the HasWeather check.
        /// </summary>
        public MyCommand ShowWeatherForecast
        {
            get
            {
                return new MyCommand(() =>
                {
                    // Track analytics event
                    _mvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Location", "On click", "LocationWeatherCellClick"));

                    if (HasWeather)
                    {
                        ShowViewModel<CurrentForecastViewModel>();
                    }
                    else
                    {
                        _alert.ShowAlert("LocationWeatherViewUnavailableStatus", "LocationWeatherViewUnavailableErrorMessage");
                    }
                });
            }
        }
    }
}
