/*
 * Switches the security area between PIN, login and dashboard child fragments. Three bool
 * properties are bound to the view model's IsActive flags; each one creates its fragment once,
 * swaps it into a shared container or removes it, and runs the transaction at once. A
 * session-invalid message, or a resume outside demo mode, checks the security session. A required
 * PIN, a token the server rejects or an invalid session sends the view model back to PIN entry and
 * disables the right menu. A static helper restarts the host activity when the app has been in the
 * background or the session has lapsed. Pausing hides the dashboard and the right menu, and the
 * resume path turns them back on.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Content;

using AndroidX.Fragment.App;

using MvvmCross.Droid.Support.V4;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

using Lantalia.App.Core.ViewModels.Security;
using Lantalia.App.Core.Services;
using Lantalia.App.Core;
using Lantalia.App.Core.Messages;

namespace Lantalia.App.Droid.Views.Security
{
    public class SecurityView : MvxFragment<SecurityViewModel>
    {
        /// <summary>
        /// Bound to the PIN model's IsActive. True shows the PIN fragment; false removes it, but
        /// only if it is currently attached.
        /// </summary>
        public bool PinViewIsActive
        {
            get { return _pinViewIsActive; }
            set
            {
                _pinViewIsActive = value;
                if (PinViewIsActive == true)
                {
                    // Created on first activation and reused afterwards, keeping its link to the
                    // PIN view model.
                    _securityPinView = _securityPinView ?? new SecurityPinView
                    {
                        ViewModel = ViewModel.SecurityPinModel
                    };
                    // Replace rather than Add, so whichever child held the container is swapped
                    // out in one step.
                    ChildFragmentManager
                        .BeginTransaction()
                        .Replace(Resource.Id.securityFragmentContainer, _securityPinView)
                        .Commit();

                    // Running pending transactions applies the swap before the setter returns, so
                    // the next setter sees current IsAdded values.
                    ChildFragmentManager.ExecutePendingTransactions();
                }
                else if (_securityPinView != null && _securityPinView.IsAdded == true)
                {
                    ChildFragmentManager.BeginTransaction()
                        .Remove(_securityPinView)
                        .Commit();
                    ChildFragmentManager.ExecutePendingTransactions();
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as PinViewIsActive, for the login fragment.
        /// </summary>
        public bool LoginViewIsActive
        {
            get { return _loginViewIsActive; }
            set
            {
                _loginViewIsActive = value;
                if (LoginViewIsActive == true)
                {
                    _securityLoginView = _securityLoginView ?? new SecurityLoginView
                    {
                        ViewModel = ViewModel.SecurityLoginModel
                    };
                    
                    ChildFragmentManager
                        .BeginTransaction()
                        .Replace(Resource.Id.securityFragmentContainer, _securityLoginView)
                        .Commit();

                    ChildFragmentManager.ExecutePendingTransactions();
                }
                else if (_securityLoginView != null && _securityLoginView.IsAdded == true)
                {
                    ChildFragmentManager.BeginTransaction()
                    .Remove(_securityLoginView)
                    .Commit();
                    ChildFragmentManager.ExecutePendingTransactions();
                }
            }
        }

        public bool DashboardViewIsActive
        {
            get { return _dashboardViewIsActive; }
            set
            {
                // Besides swapping fragments, this setter enables the activity's right menu
                // exactly when the dashboard is active.
                _dashboardViewIsActive = value;
                ((LeftMenuView)Activity).RightMenuEnabled = _dashboardViewIsActive;
                
                if (DashboardViewIsActive == true)
                {
                    _securityDashboardView = _securityDashboardView ?? new SecurityDashboardView
                    {
                        ViewModel = ViewModel.SecurityDashboardModel
                    };

                    ChildFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.securityFragmentContainer, _securityDashboardView)
                    .Commit();

                    ChildFragmentManager.ExecutePendingTransactions();
                }
                else if (_securityDashboardView != null && _securityDashboardView.IsAdded == true)
                {
                    ChildFragmentManager.BeginTransaction()
                    .Remove(_securityDashboardView)
                    .Commit();
                    ChildFragmentManager.ExecutePendingTransactions();
                }
            }
        }

        /// <summary>
        /// Static so it can run without a view instance; it starts the activity from the context
        /// stored by OnAttach.
        /// </summary>
        public static void PopSecurityViewsIfNotAuthenticated(Context context)
        {
            // Demo mode never forces re-authentication.
            if (Mvx.Resolve<IDemoDetectorService>().IsDemoActive())
                return;

            // Example: coming back from the background with a session that is still valid still
            // restarts the activity, because WasInBackground is enough on its own; the flag is
            // cleared first so the next check starts fresh.
            if (LantaliaApplication.WasInBackground || !SecuritySessionManagerService.Instance.IsSessionValid(Mvx.Resolve<ILocationSettings>().CurrentLocationID))
            {
                LantaliaApplication.WasInBackground = false;
                var intent = new Intent(_context, typeof(LeftMenuView));
                // ClearTop together with SingleTop brings an existing LeftMenuView to the front
                // and drops the activities above it, instead of stacking a new one.
                intent.AddFlags(ActivityFlags.ClearTop);
                intent.AddFlags(ActivityFlags.SingleTop);
                _context.StartActivity(intent);
            }
        }

        /// <summary>
        /// Static, so it holds the context from the most recent attach of any SecurityView
        /// instance.
        /// </summary>
        private static Context _context;
        private SecurityPinView _securityPinView;
        private SecurityLoginView _securityLoginView;
        private SecurityDashboardView _securityDashboardView;
        private IMvxMessenger _mvxMessenger;
        private MvxSubscriptionToken _sessionInvalidMessageToken;
        /// <summary>
        /// Set in OnPause and cleared in OnResume; RefreshSession checks it after its await so it
        /// skips UI updates if a pause happened in the meantime.
        /// </summary>
        private bool _hasBeenPaused;
        private bool _pinViewIsActive;
        private bool _loginViewIsActive;
        private bool _dashboardViewIsActive;

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            _context = context;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.securityfragment_view, null);

            HasOptionsMenu = true;
            _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
            // Subscribed on the main thread because the handler may start an activity.
            _sessionInvalidMessageToken = _mvxMessenger.SubscribeOnMainThread<SessionInvalidMessage>(ReauthenticatePin);

            var bindings = this.CreateBindingSet<SecurityView, SecurityViewModel>();

            // These bindings push each child model's IsActive into the setters above, which
            // perform the fragment swaps.
            bindings.Bind(this).For(v => v.PinViewIsActive).To(vm => vm.SecurityPinModel.IsActive);
            bindings.Bind(this).For(v => v.LoginViewIsActive).To(vm => vm.SecurityLoginModel.IsActive);
            bindings.Bind(this).For(v => v.DashboardViewIsActive).To(vm => vm.SecurityDashboardModel.IsActive);

            bindings.Apply();

            return view;
        }

        /// <summary>
        /// A message flagged UnsubscribeThisMessage only drops the subscription, as long as a token
        /// is still held. Any other message, a flagged message arriving after the token is gone, or
        /// a direct call with no message runs the authentication check.
        /// </summary>
        public void ReauthenticatePin(SessionInvalidMessage message = null)
        {
            if (message != null && message.UnsubscribeThisMessage && _sessionInvalidMessageToken != null)
            {
                _mvxMessenger.Unsubscribe<SessionInvalidMessage>(_sessionInvalidMessageToken);
                _sessionInvalidMessageToken = null;
            }
            else
            {
                PopSecurityViewsIfNotAuthenticated(Activity);
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            
            _hasBeenPaused = false;
            ViewModel.IsVisible = true;

            // In demo mode the session is never refreshed, so the PIN is never forced; the
            // dashboard and its right menu that the pause stopped start again.
            if (Mvx.Resolve<IDemoDetectorService>().IsDemoActive())
            {
                if (ViewModel.SecurityDashboardModel.IsActive)
                {
                    ViewModel.SecurityDashboardModel.DashboardVisibility(true);
                    ((LeftMenuView)Activity).RightMenuEnabled = true;
                }
                return;
            }

            // Outside demo mode the session is checked with the server; the async method returns
            // at its first await, so OnResume does not wait for the result.
            RefreshSession();                        
        }

        public override void OnPause()
        {
            base.OnPause();
            _hasBeenPaused = true;
            ViewModel.IsVisible = false;
           

            // Only an active dashboard is told to hide, but the right menu is disabled in every
            // case.
            if (ViewModel.SecurityDashboardModel.IsActive)
                ViewModel.SecurityDashboardModel.DashboardVisibility(false);
            
            ((LeftMenuView)Activity).RightMenuEnabled = false;
        }

        /// <summary>
        /// Decides in order whether to force the PIN: first a PIN the view model already requires,
        /// then a server refresh that answers with an invalid-token error, then a locally invalid
        /// session once the PIN fragment exists. If none applies, it shows the active dashboard
        /// again.
        /// </summary>
        private async void RefreshSession()
        {
            var locationId = Mvx.Resolve<ILocationSettings>().CurrentLocationID;
            if (ViewModel.IsPinRequired)
            {
                InvalidateSession(locationId);
                return;
            }

            var responseData = await Mvx.Resolve<Lantalia.DataServices.Facades.Interfaces.ISecuritySystemStatusFacade>().RefreshSession(Mvx.Resolve<Lantalia.App.Core.Services.Config.ICoreConfigSettingsService>().CurrentLocationSecurityAccessTokenInMemory);
            // Only an error whose first entry is InvalidToken ends the session; other errors fall
            // through to the local checks.
            if(responseData.Status == Honeywell.DataServices.Common.Facades.Models.ResponseStatus.Error && responseData.ErrorResponse[0].Code == Honeywell.DataServices.Common.Facades.Models.ErrorCode.InvalidToken)
            {
                InvalidateSession(locationId);
                return;
            }
            
            // The await may finish after a pause; in that case the dashboard and menu stay as
            // OnPause left them.
            if (_hasBeenPaused == true)
                return;

            // The local session check applies only once a PIN fragment has been created.
            if (_securityPinView != null && 
                SecuritySessionManagerService.Instance.IsSessionValid(locationId) == false)
            {
                ViewModel.ReauthenticatePin();
                ((LeftMenuView)Activity).RightMenuEnabled = false;
                return;
            }
            
            if (ViewModel.SecurityDashboardModel.IsActive == true)
            {
                ViewModel.SecurityDashboardModel.DashboardVisibility(true);
                ((LeftMenuView)Activity).RightMenuEnabled = true;
            }
        }

        private void InvalidateSession(string locationId)
        {
            // Clears the stored session for this location, then switches the view model to PIN
            // entry and disables the right menu through the stored context.
            SecuritySessionManagerService.Instance.InvalidateSession(locationId);
            ViewModel.ReauthenticatePin();
            ((LeftMenuView)_context).RightMenuEnabled = false;
        }
    }
}
