/*
 * View model holding one alert's text. It raises a property change whenever AlertText is set, so a
 * bound view refreshes.
 */
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core.ViewModels
{
    public class AlertViewModel : MvxViewModel
    {
        private string _alertText;

        public AlertViewModel()
        {
        }

        public string AlertText
        {
            get { return _alertText; }
            set
            {
                _alertText = value;
                RaisePropertyChanged(() => AlertText);
            }
        }
    }
}
