/*
 * Shows the error screen for a location whose system is not recognised, keeping the location id,
 * upper-cased name and type from its navigation parameters. Init removes any earlier settings
 * subscription and builds a new toolbar. After CreateLocationSettingsSubscription, every
 * DisplayLocationSettings message opens the settings screen for this location on the main thread.
 * The support-link command only raises an alert.
 */
using System;

using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;

using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.Enums;

using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Models;
using Jallavik.Localisation;

namespace Lantalia.App.Core.ViewModels
{
	public class ErrorUnknownSystemViewModel : LocationErrorBaseViewModel
	{
		private readonly IMvxMessenger _mvxMessenger;
		private readonly IAlert _alert;

		public MvxSubscriptionToken LocationSettingsToken;
		private string _caption;

		private string _locationId;
		private TypeOfLocation _locationType;

		public ErrorUnknownSystemViewModel(IMvxMessenger mvxMessenger, IAlert alert)
		{
			_mvxMessenger = mvxMessenger;
			_alert = alert;
		}

		public class Parameters
		{
			public string LocationId { get; set; }
			public string LocationName { get; set; }
			public TypeOfLocation LocationType { get; set; }
		}

		private readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");
		public LanguageTextSource TextSource
		{
			get
			{
				return _textSource;
			}
		}

		public void Init(Parameters parameters)
		{
			LocationId = parameters.LocationId;
			// ToUpper is called without a null check, so a missing LocationName throws.
			LocationName = parameters.LocationName.ToUpper();
			LocationType = parameters.LocationType;

			RemoveLocationSettingsSubscription();

			ToolbarViewModel = new ToolbarViewModel();
		}

		public void RemoveLocationSettingsSubscription()
		{
			// Both checks must pass: a null token means this instance never subscribed, and the
			// messenger must still report subscribers for the type. Resetting the token keeps
			// repeat calls harmless.
			if (LocationSettingsToken != null && _mvxMessenger.HasSubscriptionsFor<ViewUpdateMessages.DisplayLocationSettings>())
			{
				_mvxMessenger.Unsubscribe<ViewUpdateMessages.DisplayLocationSettings>(this.LocationSettingsToken);
				LocationSettingsToken = null;
			}
		}

		public void CreateLocationSettingsSubscription()
		{
			LocationSettingsToken = _mvxMessenger.SubscribeOnMainThread<ViewUpdateMessages.DisplayLocationSettings>((message) =>
			{
				ShowSettings();
			});
		}

		public void ShowSettings()
		{
			// The location type is cast between enums by numeric value. The gateway flag is fixed
			// at false.
			ShowViewModel<SettingsViewModel>(new SettingsViewModel.Parameters
			{
				LocationId = LocationId,
				LocationName = LocationName,
				LocationType = (TypeOfBuilding)LocationType,
				HasGateway = false,
			});
		}

		public MyCommand ClickedSupportLink
		{
			get
			{
				return new MyCommand(() =>
				{
					_alert.ShowAlert("GenericOpenInBrowserMessageTitle", "GenericOpenBrowserMessage", AlertPopupType.OKCancelSupportLink);
				});
			}
		}

		public string Caption
		{
			get
			{ 
				return _caption; 
			}
			set
			{ 
				// Long captions are shortened to fit: over 22 characters keeps the first 17,
				// removes a single trailing space, then appends "...". A 25-character caption ends
				// up 20 characters long. Captions of 22 or fewer characters are stored unchanged.
				if (value.Length > 22)
				{
					value = value.Substring(0, 17);
					if(value.EndsWith(" "))
					{
						value = value.Substring(0, value.Length - 1);
					}
					value += "...";
				}
				_caption = value; 
				RaisePropertyChanged(() => Caption); 
			}
		}

		public string LocationId
		{
			get { return _locationId; }
			set { _locationId = value; RaisePropertyChanged(() => LocationId); }
		}

		public TypeOfLocation LocationType
		{
			get { return _locationType; }
			set { _locationType = value; RaisePropertyChanged(() => LocationType); }
		}
	}
}
