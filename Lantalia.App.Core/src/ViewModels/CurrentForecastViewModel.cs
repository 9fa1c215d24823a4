/*
 * Backs a current-weather screen: the constructor resolves the messenger, language service and
 * location settings from the Mvx container, fills every bound property with dash placeholders and
 * builds one RequestBase holding the language code. PostInit must be called after construction; it
 * starts a background task that first looks up the configured location, then fetches today's
 * forecast and the five-day forecast at the same time with one shared ForcastRequest. Each setter
 * raises a property change for the bound view, and the two loaders are told to hide through the
 * messenger as each part finishes. Any exception from the load sets HasError instead of reaching
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using Jallavik.Weather;
using static Jallavik.Weather.Models.Weather;
using Jallavik.Weather.Requests;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using WeatherType = Lantalia.App.Core.Enums.WeatherType;

namespace Lantalia.App.Core.ViewModels
{
    public class CurrentForecastViewModel : BaseViewModel
    {
        /// <summary>
        /// Supplied by the constructor and used by all three service calls.
        /// </summary>
        private IWeatherForcastApi _weatherService = null;
        private readonly LanguageTextSource _textSource = new LanguageTextSource( "localstrings" );
        /// <summary>
        /// Template passed into every LocationRequest and ForcastRequest this class builds, so each
        /// request carries the same language code with IsLive and Details off.
        /// </summary>
        private RequestBase _requestBase = null;
        private ILanguageService _languageService = null;
        private IMvxMessenger _messenger = null;
        private ILocationSettings _locationSettings = null;
        /// <summary>
        /// Becomes true only at the end of Get5DayForecast, after the real five-day list has
        /// replaced the placeholders.
        /// </summary>
        private bool _hasWather = false;
        private bool _isLoading = false;
        private string _date;
        private string _locationName;
        private string _queryText;
        private bool _isMapPinDisplayed = false;
        private WeatherType _weather = WeatherType.Invalid;
        private string _weatherForecast;
        private string _currentTemperature;
        private string _currentTempTitle;
        private double _windStrength = 0;
        private string _windDirection;
        private int _humidity = 0;
        private string _humidityLabelText;
        private double _chanceOfRain = 0;
        private bool _hasError = false;
        private List<FutureForecastViewModel> _futureForecast = null;
        private string _windStrengthUnit;
        private string _humidityLabel;
        private string _chanceOfRainLabel;

        /// <summary>
        /// The services resolved here must be registered in the Mvx container before this view
        /// model is created, because InitialiseEmpty and the request setup use them straight away.
        /// </summary>
        public CurrentForecastViewModel( IWeatherForcastApi weatherService )
        {
            _messenger = Mvx.Resolve<IMvxMessenger>();
            _languageService = Mvx.Resolve<ILanguageService>();
            _locationSettings = Mvx.Resolve<ILocationSettings>();

            // Runs before any data is fetched so the view binds to dash placeholders, not to null
            // values.
            InitialiseEmpty();

            _weatherService = weatherService;
            string languageCode = _languageService.GetValidLanguageCode();
            _requestBase = new RequestBase { LanguageCode = languageCode, IsLive = false, Details = false };
            HasError = false;
        }

        public LanguageTextSource TextSource
        {
            get { return _textSource; }
        }

        /// <summary>
        /// Puts five placeholder day entries in FutureForecast; the real list later replaces it
        /// whole. QueryText trims only the city here, so a city " Town " and a country "XX" give
        /// "Town, XX".
        /// </summary>
        private void InitialiseEmpty()
        {
            Weather = WeatherType.Invalid;
            CurrentTemperature = "--.-°";
            List<FutureForecastViewModel> empty = new List<FutureForecastViewModel>();
            empty.Add( CreateEmptyFutureForecast() );
            empty.Add( CreateEmptyFutureForecast() );
            empty.Add( CreateEmptyFutureForecast() );
            empty.Add( CreateEmptyFutureForecast() );
            empty.Add( CreateEmptyFutureForecast() );
            FutureForecast = empty;

            ILocationSettings locationSettings = Mvx.Resolve<ILocationSettings>();
            QueryText = locationSettings.LocationCity.Trim() + ", " + locationSettings.LocationCountry;
        }

        /// <summary>
        /// Each call returns a new instance, so the five placeholder entries are separate objects;
        /// HasRightBorder keeps its default.
        /// </summary>
        private static FutureForecastViewModel CreateEmptyFutureForecast()
        {
            return new FutureForecastViewModel
            {
                Day = "---",
                HighTemperature = "--.-°",
                LowTemperature = "--.-°",
                Weather = WeatherType.Invalid
            };
        }

        /// <summary>
        /// Returns at once, before any weather has arrived; results reach the view only through
        /// property change events raised from the background task. LocationName first shows the
        /// upper-cased city and is replaced by the name the service returns.
        /// </summary>
        public void PostInit()
        {
            LocationRequest locationRequest = new LocationRequest( _requestBase );
            MvxTrace.Trace( "ILocationSettings type: {0} city: {1} country: {2}", _locationSettings.GetType(), _locationSettings.LocationCity, _locationSettings.LocationCountry );
            LocationName = _locationSettings.LocationCity.ToUpper();
            locationRequest.Query = _locationSettings.LocationCity.Trim() + ", " + _locationSettings.LocationCountry.Trim();
            // The boolean result is discarded; a failure shows up only as an exception, which sets
            // HasError, and nothing here sets it back to false.
            Task.Run( async () => { try { bool success = await GetWeatherAsync( locationRequest ); } catch( Exception ) { HasError = true; } } );
        }

        /// <summary>
        /// The location lookup has to finish first because both forecast requests need its Id. The
        /// two forecasts then run together, and Task.WhenAll rethrows a failure from either one, so
        /// this method returns true or throws and never returns false.
        /// </summary>
        private async Task<bool> GetWeatherAsync( LocationRequest locationRequest )
        {
            Jallavik.Weather.Models.Weather.Location location = await _weatherService.GetLocationsAsync( locationRequest );
            ForcastRequest forcastRequest = new ForcastRequest( _requestBase );
            forcastRequest.Location = location.Id;
            LocationName = location.Name;
            // Both calls receive the same request object.
            Task getDailyWeatherTask = GetDailyForecast( forcastRequest );
            Task get5DayForecast = Get5DayForecast( forcastRequest );
            await Task.WhenAll( getDailyWeatherTask, get5DayForecast );
            return true;
        }

        /// <summary>
        /// Fills the large current-weather area. The "0" format rounds the temperature to a whole
        /// number, so 12.6 becomes "13°". The large loader is told to hide only after every field
        /// has been set.
        /// </summary>
        private async Task<bool> GetDailyForecast( ForcastRequest forcastRequest )
        {
            Forecast forecast = await _weatherService.GetForecastTodayAsync( forcastRequest );
            CurrentTemperature = forecast.Temperature.ToString( "0" ) + "°";
            CurrentTempTitle = "LocationRoomViewTemperatureHeader".Local();
            // The service's numeric icon code is cast directly to the app's WeatherType enum.
            Weather = (WeatherType)forecast.Icon;
            WeatherForecast = forecast.Description.ToUpper();
            WindStrengthUnit = forecast.WindSpeedUnit;
            WindStrength = forecast.WindSpeed;
            WindDirection = forecast.WindDirection;
            // The cast truncates, so a humidity of 64.9 is shown as 64; this setter also rebuilds
            // HumidityLabelText.
            Humidity = (int)forecast.Humidity;
            HumidityLabel = "FutureForecastHumidityText".Local();
            ChanceOfRain = forecast.ChanceOfRain;
            ChanceOfRainLabel = "FutureForecastRainText".Local();
            _messenger.Publish( new RemoveLargeWeatherLoaderMessage( this, true ) );

            return true;
        }

        /// <summary>
        /// Fills the five-day strip and the date. HasWeather is set last, after the small loader is
        /// told to hide, so it marks that this part finished.
        /// </summary>
        private async Task Get5DayForecast( ForcastRequest forcastRequest )
        {
            List<Forecast> forcasts = await _weatherService.GetForecast5DaysAsync( forcastRequest );
            // Sets the thread's culture before formatting, so the day and month names below come
            // out in the chosen language on whichever thread resumed after the await.
            _languageService.SetValidCultureToCurrentThread();
            Date = DateTime.Today.ToString( "dddd dd MMMM" ).ToUpper();
            List<FutureForecastViewModel> futureForecast = new List<FutureForecastViewModel>();
            int counter = 0;
            foreach( var forecast in forcasts )
            {
                // Only the last entry has no right border; with five entries, indexes 0 to 3 get
                // true and index 4 gets false.
                bool hasRightBorder = counter != forcasts.Count - 1;
                // Unlike today's temperature, these use the default ToString with no rounding, so
                // 12.6 stays "12.6°".
                futureForecast.Add( new FutureForecastViewModel
                {
                    Day = forecast.Date.ToString( "ddd" ).ToUpper(),
                    HighTemperature = forecast.TemperatureMax.ToString() + "°",
                    LowTemperature = forecast.TemperatureMin.ToString() + "°",
                    Weather = (WeatherType)forecast.Icon,
                    HasRightBorder = hasRightBorder
                } );
                counter++;
            }
            // A new list is assigned rather than the old one changed, so the single property
            // change here makes the view rebind the whole strip; an empty result also removes the
            // placeholders.
            FutureForecast = futureForecast;
            _messenger.Publish( new RemoveSmallWeatherLoaderMessage( this, true ) );
            HasWeather = true;
        }

        public bool HasWeather
        {
            get { return _hasWather; }
            set
            {
                _hasWather = value;
                RaisePropertyChanged( () => HasWeather );
            }
        }

        /// <summary>
        /// Set to false in the constructor and to true when the background load in PostInit throws.
        /// </summary>
        public bool HasError
        {
            get { return _hasError; }
            set
            {
                _hasError = value;
                RaisePropertyChanged( () => HasError );
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged( () => IsLoading );
            }
        }

        public string Date
        {
            get { return _date; }
            set
            {
                _date = value;
                RaisePropertyChanged( () => Date );
            }
        }

        /// <summary>
        /// The map pin is shown for any value that is not the empty string, null included, and this
        /// setter never hides it again.
        /// </summary>
        public string LocationName
        {
            get { return _locationName; }
            set
            {
                _locationName = value;
                RaisePropertyChanged( () => LocationName );

                if( _locationName != string.Empty )
                {
                    IsMapPinDisplayed = true;
                }
            }
        }

        public string QueryText
        {
            get { return _queryText; }
            set
            {
                _queryText = value;
                RaisePropertyChanged( () => QueryText );
            }
        }

        public bool IsMapPinDisplayed
        {
            get { return _isMapPinDisplayed; }
            set
            {
                _isMapPinDisplayed = value;
                RaisePropertyChanged( () => IsMapPinDisplayed );
            }
        }

        public WeatherType Weather
        {
            get { return _weather; }
            set
            {
                _weather = value;
                RaisePropertyChanged( () => Weather );
            }
        }

        public string WeatherForecast
        {
            get { return _weatherForecast; }
            set
            {
                _weatherForecast = value;
                RaisePropertyChanged( () => WeatherForecast );
            }
        }

        public string CurrentTemperature
        {
            get { return _currentTemperature; }
            set
            {
                _currentTemperature = value;
                RaisePropertyChanged( () => CurrentTemperature );
            }
        }

        public string CurrentTempTitle
        {
            get { return _currentTempTitle; }
            set
            {
                _currentTempTitle = value;
                RaisePropertyChanged( () => CurrentTempTitle );
            }
        }

        public double WindStrength
        {
            get { return _windStrength; }
            set
            {
                _windStrength = value;
                RaisePropertyChanged( () => WindStrength );
            }
        }

        public string WindDirection
        {
            get { return _windDirection; }
            set
            {
                _windDirection = value;
                RaisePropertyChanged( () => WindDirection );
            }
        }

        /// <summary>
        /// Also rebuilds the combined label, so 64 gives "64% " followed by the localised humidity
        /// text.
        /// </summary>
        public int Humidity
        {
            get { return _humidity; }
            set
            {
                _humidity = value;
                RaisePropertyChanged( () => Humidity );
                HumidityLabelText = _humidity + "% " + "FutureForecastHumidityText".Local();
            }
        }

        public string HumidityLabelText
        {
            get { return _humidityLabelText; }
            set
            {
                _humidityLabelText = value;
                RaisePropertyChanged( () => HumidityLabelText );
            }
        }

        public double ChanceOfRain
        {
            get { return _chanceOfRain; }
            set
            {
                _chanceOfRain = value;
                RaisePropertyChanged( () => ChanceOfRain );
            }
        }

        public List<FutureForecastViewModel> FutureForecast
        {
            get { return _futureForecast; }
            set
            {
                _futureForecast = value;
                RaisePropertyChanged( () => FutureForecast );
            }
        }

        /// <summary>
        /// A new command is built on every read; running it closes this view model, as CloseView
        /// does.
        /// </summary>
        public MyCommand DismissWeatherForecast
        {
            get { return new MyCommand( () => { Close( this ); } ); }
        }

        public string WindStrengthUnit
        {
            get { return _windStrengthUnit; }
            set
            {
                _windStrengthUnit = value;
                RaisePropertyChanged( () => WindStrengthUnit );
            }
        }

        public string HumidityLabel
        {
            get { return _humidityLabel; }
            set
            {
                _humidityLabel = value;
                RaisePropertyChanged( () => HumidityLabel );
            }
        }

        public string ChanceOfRainLabel
        {
            get { return _chanceOfRainLabel; }
            set
            {
                _chanceOfRainLabel = value;
                RaisePropertyChanged( () => ChanceOfRainLabel );
            }
        }

        /// <summary>
        /// The 11 to 13 check on the last two digits has to come first, so 112 gives "th" while 22
        /// gives "nd" and 101 gives "st". For negative numbers the remainders are negative, so no
        /// case matches and the result is "th".
        /// </summary>
        public static string GetOrdinal( int number )
        {
            switch( number % 100 )
            {
                case 11:
                case 12:
                case 13:
                    return "th";
            }

            switch( number % 10 )
            {
                case 1:
                    return "st";
                case 2:
                    return "nd";
                case 3:
                    return "rd";
                default:
                    return "th";
            }
        }

        /// <summary>
        /// Closes this view model, as the DismissWeatherForecast command does.
        /// </summary>
        public void CloseView()
        {
            Close( this );
        }
    }
}
