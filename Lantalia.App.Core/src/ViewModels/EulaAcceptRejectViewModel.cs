/*
 * Shows the latest EULA with accept, reject and reset commands. The base constructor already
 * starts fetching the EULA, which records the version to accept. Accepting posts that version,
 * then on success refreshes tokens, announces acceptance, closes and shows the root screen. A
 * RejectedEulaMessage instead clears stored credentials and returns to login.
 */
using System;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Jallavik.Localisation;
using MvvmCross.Platform;

namespace Lantalia.App.Core.ViewModels
{
	public class EulaAcceptRejectViewModel : EulaBaseViewModel
	{

		private MvxSubscriptionToken _eulaResponseToken = null;

		private string _acceptButtonText;
		private string _rejectButtonText;
		private bool _displayReset;

		public EulaAcceptRejectViewModel() : base()
		{
			_acceptButtonText = "EulaAcceptButtonText".Local();
			_rejectButtonText = "EulaRejectButtonText".Local();
			// Keeping the token in a field keeps this subscription alive, because MvvmCross
			// messenger subscriptions end once their token is garbage-collected.
			_eulaResponseToken = MvxMessenger.SubscribeOnMainThread<RejectedEulaMessage>(EulaRejected);
			DisplayReset = false;
		}

		public string AcceptButtonText
		{
			get { return _acceptButtonText; }
			set { _acceptButtonText = value; RaisePropertyChanged(() => AcceptButtonText); }
		}

		public string RejectButtonText
		{
			get { return _rejectButtonText; }
			set { _rejectButtonText = value; RaisePropertyChanged(() => RejectButtonText); }
		}

		public bool DisplayReset
		{
			get { return _displayReset; }
			set { _displayReset = false; }
		}

		public MyCommand ResetEula
		{
			get
			{
				return new MyCommand(() =>
					{
						Mvx.Trace("Eula Deleted");

						DeleteEula();
					});
			}
		}

		public MyCommand AcceptLatestEula
		{
			get
			{
				return new MyCommand(() =>
					{
						Mvx.Trace("Eula Accepted");

						AcceptEula();
					});
			}
		}

		public MyCommand RejectLatestEula
		{
			get
			{
				return new MyCommand(() =>
					{
						Mvx.Trace("Eula Rejected");

						// Rejecting only raises the alert here. Credentials are cleared later,
						// when a RejectedEulaMessage reaches EulaRejected.
						_alert.ShowAlert("GenericErrorUpdating", "EulaRejectedMessageText", AlertPopupType.OKEulaRejected);
					});
			}
		}

		private void CloseAndEnable()
		{
			// The flag is cleared before the close.
			IsShowingEula = false;
			Close(this);
		}


		private async void DeleteEula()
		{
			var request = new EulaRequest
			{
				UserId = CoreConfigSettings.UserId,
				AccessToken = CoreConfigSettings.AccessTokenInMemory,
				RefreshToken = LocalDataStore.GetCurrentRefreshToken()
			};

			NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
			// The activity indicator is switched on only for the duration of the awaited request.
			var response = await _eulaFacade.DeleteEula(request);
			NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

			if (response.Status == ResponseStatus.Success)
			{
				// After a successful delete, the EULA is fetched again so the required version and
				// URL are refreshed.
				UpdateOAuthTokensIfRequired<ResponseBase>(response);

				GetEula();
			}

			// This confirmation is shown whatever status the delete returned.
			_alert.ShowAlert("EULA Reset", "EULA records have been reset", AlertPopupType.OK);
		}

		private async void AcceptEula()
		{
			IsLoading = true;
			DisplayReset = false;

			var request = new EulaRequest
			{
				UserId = CoreConfigSettings.UserId,
				AccessToken = CoreConfigSettings.AccessTokenInMemory,
				RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
				EulaVersion = AccpetedEulaVersion
			};

			NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
			var response = await _eulaFacade.AcceptEula(request);
			NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

			// On success IsLoading stays true, because the screen is closed and replaced by the
			// root screen.
			if (response.Status != ResponseStatus.Success)
			{
				IsLoading = false;
			}

			if (response.Status == ResponseStatus.Success)
			{
				UpdateOAuthTokensIfRequired<RefreshAuthorisationResponse>(response);

				// Presenting is cleared and acceptance is announced before this screen closes, so
				// listeners react before navigation.
				Mvx.Resolve<ILocationSettings>().IsPresenting = false;

				// Tell other PCLs (Autologin) to stop subscribing
				MvxMessenger.Publish(new AcceptedEulaMessage(this) { Accepted = true });

				CloseAndEnable();
				ShowViewModel<RootViewModel>();

			}
			else if (response.Status == ResponseStatus.Error)
			{
				Mvx.Trace("AcceptEula() failed");

				// Only Error shows an alert; any other non-success status only clears
				// IsLoading.
				_alert.ShowAlert("GenericErrorUpdating", "EulaAcceptedFaileMessageText", AlertPopupType.OKEulaRejected);
			}
		}

		private void EulaRejected(RejectedEulaMessage obj)
		{
			ClearCredentialsSendToRoot();
		}

		public void ClearCredentialsSendToRoot()
		{
			// Steps run in order: stop presenting, tell listeners to stop and that the EULA was
			// not accepted, wipe credentials, then close this screen.
			Mvx.Resolve<ILocationSettings>().IsPresenting = false;

			// Tell other PCLs (Autologin) to stop subscribing
			MvxMessenger.Publish(new AutoLoginStopSubscribingMessage(this));
			MvxMessenger.Publish(new AcceptedEulaMessage(this) { Accepted = false });

			// Clear username / password / authorisation token
			App.ClearCredentialsAppData();

			// Navigate to login screen
			CloseAndEnable();

			// The login screen is opened only if it is not already visible, which avoids stacking
			// a second copy.
			if (!LoginViewModel.IsLoginCurrentlyVisible)
			{
				ShowViewModel<LoginViewModel>();
			}
		}
	}
}
