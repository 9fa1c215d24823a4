/*
 * Holds the location name, device id and zone name for a zone-name editing screen, together with a
 * localised title and section header. Init copies the navigation parameters into properties that
 * raise change notifications. CloseView asks MvvmCross to close this view model.
 */
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using System.Linq.Expressions;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsZoneNameEditViewModel : BaseViewModel
    {
        public class Parameters
        {
            public string LocationName { get; set; }

            public string DeviceId { get; set; }

            public string ZoneName { get; set; }
        }

        public SettingsZoneNameEditViewModel(IRequestIdService requestIdService)
        {
        }

        /// <summary>
        /// Each property is set through its setter, so bindings are told about all three values.
        /// Null fields in the parameters are stored as null.
        /// </summary>
        public void Init(Parameters parameters)
        {
            LocationName = parameters.LocationName;
            DeviceId = parameters.DeviceId;
            ZoneName = parameters.ZoneName;
        }

        private string _locationName;
        public string LocationName
        {
            get
            {
                return _locationName;
            }
            set
            {
                _locationName = value;
                RaisePropertyChanged(() => LocationName);
            }
        }

        private string _zoneName;
        public string ZoneName
        {
            get
            {
                return _zoneName;
            }
            set
            {
                _zoneName = value;
                RaisePropertyChanged(() => ZoneName);
            }
        }

        private string _deviceId;
        public string DeviceId
        {
            get
            {
                return _deviceId;
            }
            set
            {
                _deviceId = value;
                RaisePropertyChanged(() => DeviceId);
            }
        }

        /// <summary>
        /// Recomputed on every read from the localisation key and upper-cased. No notification is
        /// raised, since nothing is stored.
        /// </summary>
        public string Title
        {
            get
            {
                return "LocationZoneNameEditTitle".Local().ToUpper();
            }
        }

        /// <summary>
        /// Also looked up on each read, and left in whatever case the localisation returns.
        /// </summary>
        public string SectioHeader
        {
            get
            {
                return "LocationZoneNameEditHeader".Local();
            }
        }

        public void CloseView()
        {
            Close(this);
        }
    }
}
