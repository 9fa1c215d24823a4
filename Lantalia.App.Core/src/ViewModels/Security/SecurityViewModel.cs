/*
 * Hosts the security tab as three child view models (login, PIN and dashboard) and switches which
 * one is active. The constructor builds all three through the IoC container, points each back at
 * this view model, and picks the first view from the session state and the stored credentials for
 * the current location. ShowView, ShowLoadingView and the reauthentication methods then move
 * between views as the session changes. On Android only, it listens for no-network messages while
 * visible and shows the global no-connection screen. If the tab is not visible, that screen is
 * deferred until it is.
 */
using System;
using System.Linq.Expressions;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;

namespace Lantalia.App.Core.ViewModels.Security
{
    public class SecurityViewModel : BaseViewModel, IVisibleAwareViewModel
    {
        private readonly ISecurityAuthorisationFacade _securityAuthorisationFacade;
        public LocationTabBarControllerViewModel TabbarParent { get; set; }

        private bool _isLoadingView;
        private SecurityPinViewModel _securityPinModel;
        private SecurityLoginViewModel _securityLoginModel;
        private SecurityDashboardViewModel _securityDashboardModel;
        /// <summary>
        /// Subscription to no-network messages, held only while the tab is visible on Android and
        /// null otherwise.
        /// </summary>
        private MvxSubscriptionToken _connectionToken;

        public SecurityViewModel(IBaseIoCContainer baseServiceContainer, ISecurityAuthorisationFacade securityAuthorisationFacade) : base(baseServiceContainer)
        {
            LocationSettings.IsPresenting = false;

            _securityAuthorisationFacade = securityAuthorisationFacade;
            //Create Security Login view and initisalise view
            SecurityLoginModel = Mvx.IocConstruct<SecurityLoginViewModel>();
            // IocConstruct fills each child's constructor dependencies from the container, and
            // ParentViewModel gives the child a reference back to this instance.
            SecurityLoginModel.ParentViewModel = this;

            //Create Security Pin view and initisalise view
            SecurityPinModel = Mvx.IocConstruct<SecurityPinViewModel>();
            SecurityPinModel.ParentViewModel = this;

            //Create Security Dashboard view and initisalise view
            SecurityDashboardModel = Mvx.IocConstruct<SecurityDashboardViewModel>();
            SecurityDashboardModel.ParentViewModel = this;

            //If user has active session, go to dashboard
            if (SecuritySessionManagerService.Instance.IsSessionValid(LocationSettings.CurrentLocationID))
            {
                // A still-valid session for the current location skips both login and PIN entry.
                ShowView(SecurityViewStatus.Dashboard);
                return;
            }

            //Check if user has credential stored previously, put into pin if they do
            if (LocalDataStore.HasAnySecurityCredentials())
            {
                // Credentials may exist only for other locations. In that case this dictionary is
                // empty and the login view is shown.
                var dictionary = LocalDataStore.GetStoredLocationSecurityCredentials(LocationSettings.CurrentLocationID);
 
                if(dictionary.Count > 0)
                {
                    var userId = dictionary["securityuserid"];

                    if (dictionary.ContainsKey("securitypin") && !string.IsNullOrEmpty(dictionary["securitypin"]))
                    {
                        // A stored non-empty PIN means the user only has to enter it, so the PIN
                        // view opens in EnterPin mode.
                        ShowView(SecurityViewStatus.PinView);

                         //Existing user has existing pin
                        SecurityPinModel.PinStatus = PinViewStatus.EnterPin;
                        return;
                    }

                    //Pin may still be in settings, look for it there,
                    //fall back to the stored credentials
                    var tempPin = Settings.GetPin(userId, LocationSettings.CurrentLocationID);

                    //remove the pin from the settings so we dont leave it in there
                    Settings.RemovePin(userId, LocationSettings.CurrentLocationID);

                    // The settings copy has already been removed above, so it is read only once.
                    // The PIN from settings wins, and the stored credential value is used only
                    // when settings held nothing beyond whitespace.
                    if(string.IsNullOrWhiteSpace(tempPin) && dictionary.ContainsKey("securitypin"))
                    {
                        tempPin = dictionary["securitypin"];
                    }

                    // Passes the recovered PIN, which may be null or empty, to
                    // UpdateSecurityDatabaseColumns before the login view opens.
                    LocalDataStore.UpdateSecurityDatabaseColumns(tempPin);
                    ShowView(SecurityViewStatus.LoginView);
                }
                else
                {
                    ShowView(SecurityViewStatus.LoginView);
                }
                
            }
            else
            {
                //Show login view for the first time
                ShowView(SecurityViewStatus.LoginView);
            }
        }

        /// <summary>
        /// Read live from the session manager singleton on each access, and no change notification
        /// is raised for it.
        /// </summary>
        public bool IsPinRequired => SecuritySessionManagerService.Instance.IsPinRequired;

        /// <summary>
        /// Raises change notification on every set, even when the value is unchanged. The three
        /// child properties below behave the same way.
        /// </summary>
        public bool IsLoadingView
        {
            get => _isLoadingView;
            set
            {
                _isLoadingView = value;
                RaisePropertyChanged(() => IsLoadingView);
            }
        }

        public SecurityPinViewModel SecurityPinModel
        {
            get => _securityPinModel;
            set
            {
                _securityPinModel = value;
                RaisePropertyChanged(() => SecurityPinModel);
            }
        }

        public SecurityLoginViewModel SecurityLoginModel
        {
            get => _securityLoginModel;
            set
            {
                _securityLoginModel = value;
                RaisePropertyChanged(() => SecurityLoginModel);
            }
        }

        public SecurityDashboardViewModel SecurityDashboardModel
        {
            get => _securityDashboardModel;
            set
            {
                _securityDashboardModel = value;
                RaisePropertyChanged(() => SecurityDashboardModel);
            }
        }

        public void ShowView(SecurityViewStatus newView)
        {
            // Any view switch ends the loading state. Each child's IsActive comes from one
            // comparison, so at most one child is active afterwards, and a status that matches
            // none of them deactivates all three.
            IsLoadingView = false;
            SecurityLoginModel.IsActive = (newView == SecurityViewStatus.LoginView);
            SecurityPinModel.IsActive = (newView == SecurityViewStatus.PinView);

            bool isDashboardStatus = (newView == SecurityViewStatus.Dashboard);
            if (isDashboardStatus)
            {
                // Runs on every switch to the dashboard, before its IsActive is set.
                SecurityDashboardModel.SetupSecurityModeTypes();
            }
            SecurityDashboardModel.IsActive = isDashboardStatus;
        }

        public void ShowLoadingView()
        {
            IsLoadingView = true;
            SecurityPinModel.IsActive = false;

            // Outside Android the loading view hides every child. On Android only the PIN view is
            // hidden, and the login and dashboard children keep their current IsActive values.
            if (!Mvx.CanResolve<IIsAndroidService>())
            {
                SecurityDashboardModel.IsActive = false;
                SecurityLoginModel.IsActive = false;
            }
        }

        /// <summary>
        /// async void: a failed InvalidateAuthorisation is caught, so the local credentials are
        /// still deleted. The login view is shown first so the UI changes even while the server call
        /// is pending.
        /// </summary>
        public async void ReauthenticationRequred()
        {
            ShowView(SecurityViewStatus.LoginView);

            var dictionary = LocalDataStore.GetStoredLocationSecurityCredentials(LocationSettings.CurrentLocationID);

            if (dictionary.Count > 0)
            {
                // When the current location has no stored credentials, nothing happens beyond the
                // view switch.
                var userId = dictionary["securityuserid"];

                try
                {
                    await _securityAuthorisationFacade.InvalidateAuthorisation(dictionary["securityaccesstoken"]);
                }
                catch (Exception)
                {
                    // Local credentials are still removed below when the server call fails.
                }

                // After the credentials are deleted, the PIN model is set to CreatePin and
                // reinitialised, so the next PIN step starts in that mode.
                LocalDataStore.DeleteUserSecurityCredentials(LocationSettings.CurrentLocationID, userId);
                SecurityPinModel.PinStatus = PinViewStatus.CreatePin;
                SecurityPinModel.Init();
            }
        }

        public void ReauthenticatePin(SessionInvalidMessage message = null)
        {
            // In demo mode the dashboard opens directly, without any PIN check.
            if (DemoDetector.IsDemoActive())
            {
                ShowView(SecurityViewStatus.Dashboard);
                return;
            }

            // Does nothing when the login or PIN view is already active, so a repeated call does
            // not reinitialise a PIN entry that is in progress.
            if (!SecurityPinModel.IsActive && !SecurityLoginModel.IsActive)
            {
                SecurityPinModel.Init();
                ShowView(SecurityViewStatus.PinView);
            }
        }

        protected override void OnVisibilityChanged()
        {
            if (IsVisible)
            {
                if (Mvx.CanResolve<IIsAndroidService>())
                {
                    // Any earlier token is dropped first, so repeated visibility changes never
                    // leave two subscriptions delivering the same message.
                    if (_connectionToken != null)
                    {
                        MvxMessenger.Unsubscribe<NoNetworkConnectionMessage>(_connectionToken);
                        _connectionToken.Dispose();
                        _connectionToken = null;
                    }

                    // SubscribeOnMainThread runs the handler on the UI thread, where the error
                    // screen is presented.
                    _connectionToken = MvxMessenger.SubscribeOnMainThread<NoNetworkConnectionMessage>(ShowNoConnectionView);

                    // A no-connection message that arrived when the screen could not be shown left
                    // WillShowAsSoonAsAppIsVisible set. The screen is shown now unless it is
                    // already visible or about to be.
                    if (ErrorGlobalNoInternetConnectionViewModel.WillShowAsSoonAsAppIsVisible &&
                        !ErrorGlobalNoInternetConnectionViewModel.IsVisible &&
                        !ErrorGlobalNoInternetConnectionViewModel.IsAboutToBeVisible)
                    {
                        ErrorGlobalNoInternetConnectionViewModel.IsAboutToBeVisible = true;
                        ErrorGlobalNoInternetConnectionViewModel.WillShowAsSoonAsAppIsVisible = false;
                        ShowErrorGlobalNoInternetConnectionViewModel();
                    }
                }
            }
            else if (Mvx.CanResolve<IIsAndroidService>())
            {
                // Hiding ends the subscription, so messages that arrive while the tab is hidden
                // are not delivered to this view model.
                if (_connectionToken != null)
                {
                    MvxMessenger.Unsubscribe<NoNetworkConnectionMessage>(_connectionToken);
                    _connectionToken.Dispose();
                    _connectionToken = null;
                }
            }
        }

        protected void ShowNoConnectionView(NoNetworkConnectionMessage obj)
        {
            if (Mvx.CanResolve<IIsAndroidService>())
            {
                // The flag is set first so that OnVisibilityChanged can show the screen later if
                // it cannot be shown now. The flag is cleared again when the screen is shown at
                // once.
                ErrorGlobalNoInternetConnectionViewModel.WillShowAsSoonAsAppIsVisible = true;

                if (IsVisible && !ErrorGlobalNoInternetConnectionViewModel.IsVisible && !ErrorGlobalNoInternetConnectionViewModel.IsAboutToBeVisible)
                {
                    // IsAboutToBeVisible is set before presenting, so a second message that
                    // arrives before the screen appears does not present it twice.
                    ErrorGlobalNoInternetConnectionViewModel.IsAboutToBeVisible = true;
                    ErrorGlobalNoInternetConnectionViewModel.WillShowAsSoonAsAppIsVisible = false;
                    ShowErrorGlobalNoInternetConnectionViewModel();
                }
            }
        }
    }
}
