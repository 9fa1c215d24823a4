/*
 * A view model that shows a location name and offers navigation to the current forecast. Init,
 * called with a Parameters object, stores the name upper-cased, tells other subscribers through
 * the messenger that the location changed, then creates a new toolbar view model. Both setters
 * raise property-change notifications so bound views refresh.
 */
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using Lantalia.App.Core.Messages;
using Lantalia.DataServices.Facades.Models;

namespace Lantalia.App.Core.ViewModels
{
    public class LocationErrorBaseViewModel : BaseViewModel
    {
        private MvxSubscriptionToken _weatherLoaderToken;
        private ILanguageService _languageService;
        private ToolbarViewModel _toolbarViewModel;

        public LocationErrorBaseViewModel() 
        {
        }

        public LocationErrorBaseViewModel(IBaseIoCContainer baseIoCContainer)
            : base(baseIoCContainer)
        {
        }

        public ToolbarViewModel ToolbarViewModel
        {
            get
            {
                return _toolbarViewModel;
            }

            set
            {
                _toolbarViewModel = value;
                RaisePropertyChanged(() => ToolbarViewModel);
            }
        }

        public void Init(Parameters parameters)
        {
            // Throws if parameters or its LocationName is null, and the upper-casing uses the
            // current culture: "oslo" becomes "OSLO". The name is set before publishing so the
            // message carries the upper-cased value.
            LocationName = parameters.LocationName.ToUpper();

            // Publish message for all subscribers
            MvxMessenger.Publish(new LocationChangedMessage(LocationName, this));

            // Set up toolbar
            ToolbarViewModel = new ToolbarViewModel();
        }

        private string _locationName;						
        public string LocationName
        {
            get { return _locationName; }
            set 
            { 
                _locationName = value; 
                RaisePropertyChanged(() => LocationName); 
            }
        }

        /// <summary>
        /// Each read builds a new command, and running it navigates to CurrentForecastViewModel
        /// without parameters.
        /// </summary>
        public MyCommand ShowWeatherForecast
        {
            get
            {
                return new MyCommand(() => ShowViewModel<CurrentForecastViewModel>());
            }
        }

        /// <summary>
        /// Carries the location name that Init reads.
        /// </summary>
        public class Parameters
        {
            public string LocationName { get; set; }
        }
    }
}
