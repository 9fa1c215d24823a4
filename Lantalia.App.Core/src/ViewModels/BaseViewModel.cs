/*
 * Root of the view model hierarchy. It gets the messenger and subscribes on the main thread to
 * no-network and show-view-model messages as soon as it is built. It hands out the shared services
 * from the injected container and tracks visibility. Helpers open global screens such as
 * connection status, the EULA and maintenance mode, and show notices from the status service. The
 * connection-status and EULA screens are guarded by static flags, so across all instances each
 * opens at most once until its flag is cleared.
 */
using System;
using System.Linq.Expressions;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Jallavik.Utilities;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using MvvmCross.Platform.Platform;
using Jallavik.Localisation;

namespace Lantalia.App.Core.ViewModels
{
    public class BaseViewModel : MvxViewModel, IVisibleAwareViewModel, ISubscribe
    {
        protected readonly IMvxMessenger MvxMessenger;
        /// <summary>
        /// Static and shared by every view model; not read or written here.
        /// </summary>
        protected static bool IsReauthenticating;
		/// <summary>
		/// Static and public. Once the EULA screen is shown it stays true, blocking further EULA
		/// screens, until other code clears it.
		/// </summary>
		public static bool IsShowingEula;
		private readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");
        private MvxSubscriptionToken _reauthenticationToken;
        private MvxSubscriptionToken _connectionToken;
        private MvxSubscriptionToken _showViewModelToken;

        public BaseViewModel()
        {
            MvxMessenger = Mvx.Resolve<IMvxMessenger>();
            // Subscriptions start in the constructor, so each instance listens from creation until
            // UnSubscribeMessages runs.
            Init();
        }

        /// <summary>
        /// Takes the shared services from the container handed in by the IoC; view models built
        /// with the parameterless constructor have no container and do not use them.
        /// </summary>
        public BaseViewModel(IBaseIoCContainer baseIoCContainer)
        {
            BaseIoCContainer = baseIoCContainer;
            MvxMessenger = baseIoCContainer.MvxMessenger;
            Init();
        }

        /// <summary>
        /// Get-only and set only by the container constructor; every service property below reads
        /// through it on each access.
        /// </summary>
        protected IBaseIoCContainer BaseIoCContainer { get; }

        protected IMvxNavigationService NavigationService => BaseIoCContainer.NavigationService;

        protected Jallavik.Plugin.Alert.Abstractions.IAlert AlertService => BaseIoCContainer.AlertService;

        protected ILocationSettings LocationSettings => BaseIoCContainer.LocationSettings;

        protected Jallavik.LocalDataStore.ILocalDataStore LocalDataStore => BaseIoCContainer.LocalDataStore;

        protected Jallavik.Plugins.Hud.IHud Hud => BaseIoCContainer.Hud;

        protected Honeywell.AppAnalyticsService.IAppAnalyticsService AppAnalyticsService => BaseIoCContainer.AppAnalyticsService;

        protected Helpers.ISettings Settings => BaseIoCContainer.Settings;

        protected ILanguageService LanguageService => BaseIoCContainer.LanguageService;

        protected CacheManager.IScheduleCacheService ScheduleCacheService => BaseIoCContainer.ScheduleCacheService;

        protected CacheManager.IRecordingsCacheService RecordingsCacheService => BaseIoCContainer.RecordingsCacheService;

        protected Jallavik.Plugin.Logger.Abstractions.ILoggerService LoggerService => BaseIoCContainer.LoggerService;

        /// <summary>
        /// A logger tagged with this view model's class name.
        /// </summary>
        protected Jallavik.Plugin.Logger.Abstractions.ILogger Logger => LoggerService.GetLogger(GetType().Name);

        public LanguageTextSource TextSource { get { return _textSource; } }

        private bool _isVisible;

        /// <summary>
        /// Equal values are ignored, so OnVisibilityChanged fires only on a real change.
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if( _isVisible == value)
                {
                    return;
                }

                _isVisible = value;
                OnVisibilityChanged();
            }
        }

        /// <summary>
        /// Empty hook for subclasses.
        /// </summary>
        protected virtual void OnVisibilityChanged()
        {
            
        }

        /// <summary>
        /// Runs from the base constructor through Init, so an override executes before the derived
        /// class's constructor body and its fields are not yet assigned. An override that does not
        /// call base drops these two subscriptions.
        /// </summary>
        public virtual void SubscribeMessages() {
            _connectionToken = MvxMessenger.SubscribeOnMainThread<NoNetworkConnectionMessage>(ShowNoConnectionView);
            _showViewModelToken = MvxMessenger.SubscribeOnMainThread<ShowViewModelMessage>(RemoteShowViewMode);
        }

        /// <summary>
        /// Each token is unsubscribed, disposed and nulled, so calling this more than once is
        /// harmless.
        /// </summary>
        public virtual void UnSubscribeMessages() {
            if (_reauthenticationToken != null) {
                MvxMessenger.Unsubscribe<NoNetworkConnectionMessage>(_reauthenticationToken);
                _reauthenticationToken.Dispose();
                _reauthenticationToken = null;
            }
            if (_connectionToken != null) {
                MvxMessenger.Unsubscribe<NoNetworkConnectionMessage>(_connectionToken);
                _connectionToken.Dispose();
                _connectionToken = null;
            }
            if (_showViewModelToken != null) {
                MvxMessenger.Unsubscribe<ShowViewModelMessage>(_showViewModelToken);
                _showViewModelToken.Dispose();
                _showViewModelToken = null;
            }
        }

        /// <summary>
        /// Virtual so subclasses can add their own cleanup.
        /// </summary>
        public virtual void EnsureMessageSubscriptionsRemoved()
        {
            UnSubscribeMessages();
        }

        /// <summary>
        /// Private and separate from the parameterised Init methods that derived view models
        /// receive navigation parameters through.
        /// </summary>
        void Init() {
			
            SubscribeMessages();
        }


        /// <summary>
        /// async void; when IIsAndroidService is not resolvable it waits 700 ms and then closes
        /// this view model. On Android it does nothing.
        /// </summary>
        protected async void CloseTouchView()
        {
            if (!Mvx.CanResolve<IIsAndroidService>())
            {
                await System.Threading.Tasks.Task.Delay(700);
                Close(this);
            }
        }

        /// <summary>
        /// Opens whatever view model type the message names, so any code that can publish the
        /// message can drive navigation.
        /// </summary>
        protected void RemoteShowViewMode(ShowViewModelMessage showViewModelMessage)
        {
            ShowViewModel(showViewModelMessage.ViewToLoad);
        }

        /// <summary>
        /// ConnectionStatusViewModel.willShow is static, so the first message from any view model
        /// opens the screen and later ones are ignored until the flag is cleared.
        /// </summary>
        protected void ShowNoConnectionView(NoNetworkConnectionMessage obj)
        {
            if (!ConnectionStatusViewModel.willShow)
            {
                ConnectionStatusViewModel.willShow = true;
                ShowViewModel<ConnectionStatusViewModel>();
            }
        }

        protected void ShowErrorGlobalNoInternetConnectionViewModel()
        {
            ShowViewModel<ErrorGlobalNoInternetConnectionViewModel>();
        }

        protected void ShowEulaViewIfNotShowing()
        {
            if (!IsShowingEula)
            {
                IsShowingEula = true;
                ShowViewModel<EulaAcceptRejectViewModel>();
            }
        }

        protected void ShowMaintenanceModeViewModel()
        {
            ShowViewModel<MaintenanceModeViewModel>();
        }

        /// <summary>
        /// Shows the status service's notice (in the app's language where it has one) when it
        /// reports anything but normal operation; returns whether it did, so callers skip their own
        /// error dialog.
        /// </summary>
        protected async System.Threading.Tasks.Task<bool> HandleMelralixStatus(Melralix.Status.Facade.Models.MelralixStatus melralixStatus)
        {
            // Returns false for a null status, a missing or empty message map, or an Operational
            // or Success status.
            if (melralixStatus?.Message == null || melralixStatus.Message.Count == 0
                || melralixStatus.Status == Melralix.Status.Facade.Models.Status.Operational || melralixStatus.Status == Melralix.Status.Facade.Models.Status.Success)
                return false;

            // Looks up the two-letter UI language code, such as "en". If there is no entry for it,
            // it uses the first notice the map enumerates.
            if (!melralixStatus.Message.TryGetValue(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, out var notice))
                notice = System.Linq.Enumerable.First(melralixStatus.Message.Values);
            // Resolves the alert service from Mvx instead of AlertService, so this works for view
            // models built without a container.
            await Mvx.Resolve<Jallavik.Plugin.Alert.Abstractions.IAlert>().ShowAsync(notice.Title, notice.Message, Resources.LocalStrings.LocalStrings.GenericOK);
            return true;
        }
    }
}
