/*
 * Base for EULA screens: resolves the alert, authorisation, EULA and language services, sets
 * localised header texts and starts loading the EULA straight away. A successful load records the
 * required version for later acceptance and builds a locale-specific EULA link. It then announces
 * the link with a HaveEulaUrlMessage.
 */
using System;
using MvvmCross.Platform;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;
using Jallavik.Localisation;

namespace Lantalia.App.Core.ViewModels
{
	public class EulaBaseViewModel : BaseAuthenticationViewModel
	{
		protected readonly IAuthorisationFacade _authorisationFacade;
		protected readonly IEulaFacade _eulaFacade;
		protected readonly ILanguageService _languageService;
		protected readonly IAlert _alert;
		protected int AccpetedEulaVersion;

		private string _title;
		private string _eulaUrl;
		private string _messageTitleText;
		private bool _isLoading;

		private string _loadingMessageText = "GenericLoadingMessage".Local();

		public EulaBaseViewModel ()
		{
			_alert = Mvx.Resolve<IAlert>();
			_authorisationFacade = Mvx.Resolve<IAuthorisationFacade>();
			_eulaFacade = Mvx.Resolve<IEulaFacade>();
			_languageService = Mvx.Resolve<ILanguageService>();

			_title = "EulaTitle".Local ().ToUpper ();
			_messageTitleText = "EulaHeaderMessageText".Local();

			// GetEula is virtual and called from this constructor, so any override runs before
			// derived constructors have executed. Because it is async void, the constructor
			// returns before the response arrives.
			GetEula();
		}

		protected virtual async void GetEula()
		{
			var request = new EulaRequest
			{
				UserId = CoreConfigSettings.UserId,
				AccessToken = CoreConfigSettings.AccessTokenInMemory,
				RefreshToken = LocalDataStore.GetCurrentRefreshToken()
			};

			NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
			var response = await _eulaFacade.GetEula(request);
			NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

			if (response.Status == ResponseStatus.Success)
			{
				// Tokens returned with the response are applied before anything else is read from
				// it.
				UpdateOAuthTokensIfRequired<Eula>(response);

				AccpetedEulaVersion = response.Content.RequiredEulaVersion;
		
				string langCode = _languageService.GetValidLanguageCodeHyphenated();
				// The locale query is appended directly to the configured link, so if the language
				// code is en-GB the link gains "locale=en-GB". The backing field is set rather
				// than EulaUrl, so no PropertyChanged is raised. Listeners learn of the link
				// through the published message.
				_eulaUrl = ExternalConfigurations.SharedConfig.Instance.EulaLink + string.Format("locale={0}", langCode);

				Mvx.Trace("EULA URL = " + _eulaUrl);
				MvxMessenger.Publish(new HaveEulaUrlMessage(this));
			}

			// Only the Error status shows an alert. Any other non-success status leaves the screen
			// unchanged.
			if (response.Status == ResponseStatus.Error)
			{
				Mvx.Trace("GetEula() failed");

				_alert.ShowAlert("GenericErrorUpdating", "EulaLoadingFailedMessageText", AlertPopupType.OKEulaRejected);
			}
		}

		public string Title
		{
			get { return _title; }
			set { _title = value; RaisePropertyChanged(() => Title); }
		}

		public string EulaUrl
		{
			get { return _eulaUrl; }
			set { _eulaUrl = value; RaisePropertyChanged(() => EulaUrl); }
		}
			
		public string MessageTitleText
		{
			get { return _messageTitleText; }
			set { _messageTitleText = value; RaisePropertyChanged(() => MessageTitleText); }
		}

		public string LoadingMessageText
		{
			get { return _loadingMessageText; }
			set { _loadingMessageText = value; RaisePropertyChanged(() => LoadingMessageText); }
		}

		public bool IsLoading
		{
			get { return _isLoading; }
			set { _isLoading = value; RaisePropertyChanged(() => IsLoading); }
		}
	}
}
