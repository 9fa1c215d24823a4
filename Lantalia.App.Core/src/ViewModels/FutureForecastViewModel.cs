/*
 * Holds one forecast day's icon type, labels and temperatures, plus a divider flag, for a cell to
 * bind to. Nothing here computes or checks a value: each setter stores what the caller gives,
 * nulls included, and then raises the change. The caller must fill every property, since unset
 * strings stay null.
 */
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// A single day's cell in the multi-day forecast. The values are preformatted strings, so the
    /// view applies no number formatting.
    /// </summary>
    public class FutureForecastViewModel : MvxViewModel
    {
        /// <summary>
        /// Until set, this holds the enum's zero value.
        /// </summary>
        private WeatherType _weather;
        private string _day;
        private string _daySuffix;
        private string _highTemperature;
        private string _lowTemperature;
        private bool _hasRightBorder;

        public FutureForecastViewModel()
        {
        }

        public WeatherType Weather
        {
            get { return _weather; }
            // The field is written before the change is raised, so a view reading Weather during
            // the notice sees the new value. A repeated equal value is still raised.
            set { 
                _weather = value;
                RaisePropertyChanged(() => Weather);
            }
        }
        public string Day {
            get { return _day; }
            set {
                _day = value;
                RaisePropertyChanged(() => Day);
            }
        }

        /// <summary>
        /// This is kept apart from Day, so the view can style the suffix on its own.
        /// </summary>
        public string DaySuffix
        {
            get { return _daySuffix; }
            set { 
                _daySuffix = value;
                RaisePropertyChanged(() => DaySuffix);
            }
        }

        /// <summary>
        /// No check ties the high to the low.
        /// </summary>
        public string HighTemperature {
            get { return _highTemperature; }
            set { 
                _highTemperature = value;
                RaisePropertyChanged(() => HighTemperature);
            }
        }

        public string LowTemperature {
            get { return _lowTemperature; }
            set { 
                _lowTemperature = value;
                RaisePropertyChanged(() => LowTemperature);
            }
        }

        /// <summary>
        /// This tells the cell whether to draw a divider on its right edge.
        /// </summary>
        public bool HasRightBorder
        {
            get { return _hasRightBorder; }
            set
            {
                // Without a set, this is false and no divider is drawn.
                _hasRightBorder = value;
                RaisePropertyChanged(() => HasRightBorder);
            }
        }
    }
}
