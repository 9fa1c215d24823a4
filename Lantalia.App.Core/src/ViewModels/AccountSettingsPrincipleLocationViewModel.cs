/*
 * Lets the user pick a principal location from a list loaded through the location facade. The
 * constructor starts the load without awaiting it. The load fills Locations, sets
 * PrincipleLocation to the item flagged as default, marks that item current and only then turns
 * SaveOnSet on. After that, each assignment to PrincipleLocation, normally made through
 * SelectLocationCommand, starts an update through the account facade and closes the page. Both
 * requests send the user id, the in-memory access token and the stored refresh token, and both
 * treat status 0 as success.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Jallavik.Localisation;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;

namespace Lantalia.App.Core.ViewModels
{
    public class AccountSettingsPrincipleLocationViewModel
        : SettingsViewModelBase
    {
        private readonly IAccountFacade _accountFacade;
        private readonly ILocationFacade _locationFacade;
        private MenuLocationResponse _MenuLocationResponse;
        /// <summary>
        /// While false, setting PrincipleLocation only stores the value and raises the
        /// notification. It is set to true after a successful load, so assigning the initial
        /// default does not trigger a save.
        /// </summary>
        private bool _saveOnSet;

        private List<Location> _locations;

        public AccountSettingsPrincipleLocationViewModel(IAccountFacade accountFacade,
            ILocationFacade locationFacade, IAnalyticsService analyticsService)
            : base(analyticsService)
        {
            _accountFacade = accountFacade;
            _locationFacade = locationFacade;

            // The title is upper-cased through the language service. The section header is
            // upper-cased with ToUpper only when an IIsAndroidService can be resolved.
            Title = Mvx.Resolve<ILanguageService>().UpperTurkishIfRequired("AccountSettingsEditPrincipleLocation".Local());
            SectionHeader = Mvx.CanResolve<IIsAndroidService>() ? "AccountSettingsPrincipleLocationTitle".Local().ToUpper() : "AccountSettingsPrincipleLocationTitle".Local();
            GetPrincipalLocationFromApi();
        }

        private async Task GetPrincipalLocationFromApi() 
        {
            // Get from API
            PreApiCall(false);

            var response = await _locationFacade.MenuLocations(new MenuLocationRequest
                {
                    UserId = CoreConfigSettings.UserId,
                    AccessToken = CoreConfigSettings.AccessTokenInMemory,
                    RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                });
			
			// Handle 200 status code and also handle 'known' Api errors
			if (response.Status == 0)
			{
                _MenuLocationResponse = response.Content;

                var locationItems = _MenuLocationResponse.Locations.ToList();

                // Get all page locations from the current list...
                Locations = locationItems.Select(x => new Location(x.Id, x.Name)).ToList();

                // get the 'isDefault' location from the current values.
                PrincipleLocation = locationItems
                    .Where(x => x.IsDefault == true)
                    .Select(x => x.Id)
                    .FirstOrDefault();
                // FirstOrDefault yields null when no item is flagged as default, and null is
                // replaced by an empty string, so no item is highlighted unless one has an empty
                // id. For example, with A not default and B default, the value becomes B's id and
                // B is marked current.
                if (PrincipleLocation == null) PrincipleLocation = string.Empty;

                // highlight the correct one
                foreach (var l in Locations)
                {
                    if (l.Id == PrincipleLocation)
                    {
                        l.IsCurrent = true;
                        break;
                    }
                }

                MvxMessenger.Publish(new DialogContentLoadedMessage(this));

                // This is turned on only after PrincipleLocation and the highlight are set. Turned
                // on earlier, the assignment above would save and close the page during loading.
                SaveOnSet = true;
                UpdateOAuthTokensIfValid(response.IsReauthenticated, response.ReauthenticatedRefreshToken, response.ReauthenticatedAccessToken);
				PostApiCall();
                return;
            }

            // Handle 'known' Api errors
            await FailedAPICall(response.ErrorResponse[0].Code, response.Status, true, "GenericErrorUpdating",
                "AccountSettingsSaveError");

            // This is reached only for a non-zero status, after the first error entry has gone to
            // FailedAPICall. SaveOnSet stays false, so selections made after a failed load do not
            // save.
            PostApiCall();
        }

        public List<Location> Locations
        {
            get { return _locations; }
            set
            {
                _locations = value; 
				RaisePropertyChanged(() => Locations);
            }
        }

        public bool SaveOnSet
        {
            get { return _saveOnSet; }
            set
            {
                _saveOnSet = value;
                RaisePropertyChanged(() => SaveOnSet);
            }
        }

        /// <summary>
        /// List item for the view. Id and Name are fixed at construction, and IsCurrent raises a
        /// change notification so the highlight updates when it is set.
        /// </summary>
        public class Location : MvxNotifyPropertyChanged
        {
            private bool _isCurrent;

            public Location(string locationId, string name)
            {
                Id = locationId;
                Name = name;
            }

            public string Name { get; private set; }

            public string Id { get; private set; }

            public bool IsCurrent
            {
                get { return _isCurrent; }
                set { _isCurrent = value; RaisePropertyChanged(() => IsCurrent); }
            }
        }

        public ICommand SelectLocationCommand
        {
            get { 
                // Each read of the property returns a new command. Running it assigns the chosen
                // item's id, which saves and closes through the PrincipleLocation setter once
                // SaveOnSet is on. IsCurrent flags are not changed here.
                return new MvxCommand<Location>(l =>
			        {
                        PrincipleLocation = l.Id;
			        });
            }
        }

        private string _principleLocation;

        public string PrincipleLocation
        {
            get { return _principleLocation; }
            set
            {
                _principleLocation = value; 
				RaisePropertyChanged(() => PrincipleLocation);

                if (SaveOnSet)
                {
                    SaveData();
                    Close(this);
                }
            }
        }

        /// <summary>
        /// Starts UpdatePrincipalLocation and returns without awaiting its task, so the caller
        /// continues (the setter then calls Close) before the request completes.
        /// </summary>
        public void SaveData()
        {
            UpdatePrincipalLocation();
        }
		
		/// <summary>
		/// Sends the current PrincipleLocation as the new principal location. On status 0 it passes
		/// on any reissued tokens and closes the page; otherwise it hands the first error entry to
		/// FailedAPICall.
		/// </summary>
		private async Task UpdatePrincipalLocation() 
		{
            PreApiCall(false);

			var response = await _accountFacade.UpdatePrincipalLocation(new UpdatePrincipalLocationRequest
            {
                UserId = CoreConfigSettings.UserId,
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                PrincipalLocationId = PrincipleLocation
            });

			// Handle 200 status code and also handle 'known' Api errors
			if (response.Status == 0)
			{
                UpdateOAuthTokensIfValid(response.IsReauthenticated, response.ReauthenticatedRefreshToken, response.ReauthenticatedAccessToken);
				PostApiCall();

				// Close page
                Close(this);
				return;
			}

			// Handle 'known' Api errors
			await FailedAPICall(response.ErrorResponse[0].Code, response.Status, true, "GenericErrorUpdating",
				"AccountSettingsSaveError");

			PostApiCall();
		}
    }
}
