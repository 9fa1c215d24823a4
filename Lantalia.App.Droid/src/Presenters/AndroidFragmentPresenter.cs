/*
 * Routes MvvmCross navigation requests on Android, first offering each request to fragment hosts
 * registered for its view model type and falling back to the default activity presentation. A list
 * of shown view model types is kept across calls: some top-level screens clear it, login replaces
 * it, Show appends and Close removes the newest entry, and a request for the type already on top
 * is ignored. Show also reads a one-shot flag on the left menu view to decide whether to publish a
 * navigation message, and applies custom transitions for a set of slide screens. Hosts call
 * Register to receive requests and Unregister to stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.NaSchedule;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Core.ViewModels.SmartHome;
using Lantalia.App.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.ViewModels.Security;
using Honeywell.AppAnalyticsService;
using Lantalia.App.Core.ViewModels.Settings.App;

namespace Lantalia.App.Droid.Presenters
{
    public class AndroidFragmentPresenter : MvxAndroidViewPresenter, IFragmentPresenter
    {
        /// <summary>
        /// Fragment hosts per view model type, in registration order; only the most recently
        /// registered host is asked.
        /// </summary>
        private readonly Dictionary<Type, List<IFragmentHost>> _dictionary = new Dictionary<Type, List<IFragmentHost>>();

        /// <summary>
        /// Types shown so far, newest last; the last entry is what repeated requests are checked
        /// against.
        /// </summary>
        private List<Type> currentViewTypeStack = new List<Type>();

        public override void Show(MvxViewModelRequest request)
        {
            try
            {
                // Clearing before the duplicate check means these screens are always shown, even
                // when requested twice in a row.
                if (request.ViewModelType == typeof(LocationTabBarControllerViewModel) ||
                    request.ViewModelType == typeof(LocationViewModel) ||
                    request.ViewModelType == typeof(LocationSingleZoneViewModel) ||
                    request.ViewModelType == typeof(AccountSettingsViewModel) ||
                    request.ViewModelType == typeof(EulaReadOnlyViewModel) ||
                    request.ViewModelType == typeof(ErrorLocationUnauthorisedViewModel) ||
                    request.ViewModelType == typeof(AppSettingsViewModel))
                {
                    currentViewTypeStack.Clear();
                }

                // Login skips the duplicate check and always starts with an empty history.
                if (request.ViewModelType != typeof(LoginViewModel))
                {
                    // Ignores a request for the type already on top, e.g. showing
                    // ZoneDetailViewModel while it is the newest entry does nothing.
                    if (currentViewTypeStack.Any() && currentViewTypeStack.Last() == request.ViewModelType)
                        return;
                }
                else
                {
                    currentViewTypeStack = new List<Type>();
                }

                var shouldCloseMenu = true;
                // Exact type match, so a subclass of LeftMenuView is not checked.
                if (Activity.GetType() == typeof(LeftMenuView))
                {
                    var view = Activity as LeftMenuView;
                    // A missing view model throws; the outer catch only tracks it, so the request
                    // is dropped before it is added to the history.
                    if (view.ViewModel != null)
                    {
                        var viewModel = view.ViewModel;
                        // ShouldCloseMenu acts as a one-shot flag: its value applies to this
                        // request only and it is reset to true for the next one.
                        shouldCloseMenu = viewModel.ShouldCloseMenu;
                        viewModel.ShouldCloseMenu = true;
                    }
                    else
                        throw new MvxException("LeftPanel's first childViewController of SlidingPanelsNavigationViewController is not of type LeftMenuView!!");
                }

                // Added before the hosts are tried, so a request a host handles still counts as
                // the current screen.
                currentViewTypeStack.Add(request.ViewModelType);

                // Settings-type screens never publish the navigation message, nor does any request
                // made while the menu flag is false.
                if (!IsType(request.ViewModelType) && shouldCloseMenu)
                    Mvx.Resolve<IMvxMessenger>().Publish(new ViewNavigationMessage(this));

                if (_dictionary.TryGetValue(request.ViewModelType, out var fragments))
                {
                    if (fragments != null && fragments.Count() > 0)
                    {
                        // When the last registered host returns true the request is complete and
                        // neither the activity nor the slide animation follows; empty lists left
                        // by Unregister fall through to the default presentation.
                        if (fragments.Last().Show(request))
                            return;
                    }
                }

                base.Show(request);

                // Slide screens replace the default activity transition with two animation
                // resources.
                if (IsSlideViewModel(request.ViewModelType))
                    Activity.OverridePendingTransition(2130772002, 2130772004);

            }
            catch (Exception e)
            {
                // Every failure in Show is tracked and swallowed, so callers never see an
                // exception from it.
                Mvx.Resolve<IAppAnalyticsService>().TrackException(e, "Exception thrown in Show Fragment Presenter");
            }
        }

        /// <summary>
        /// Screens in this list do not trigger the navigation message when shown.
        /// </summary>
        public bool IsType(Type viewModelType)
        {
            try
            {
                return viewModelType == typeof(SettingsViewModel) ||
                       viewModelType == typeof(SettingsAlertRecipientsViewModel) ||
                       viewModelType == typeof(SettingsAlertRecipientViewModel) ||
                       viewModelType == typeof(SettingsLocationInfoViewModel) ||
                       viewModelType == typeof(SettingsComfortViewModel) ||
                       viewModelType == typeof(SettingsSecurityViewModel) ||
                       viewModelType == typeof(SmartConnectionViewModel) ||
                       viewModelType == typeof(SettingsSelectDurationViewModel) ||
                       viewModelType == typeof(SettingsSelectMinuteDurationViewModel) ||
                       viewModelType == typeof(SettingsChangePinViewModel) ||
                       viewModelType == typeof(AccountSettingsAddressViewModel) ||
                       viewModelType == typeof(AccountSettingsEmailAddressViewModel) ||
                       viewModelType == typeof(AccountSettingsPasswordViewModel) ||
                       viewModelType == typeof(AccountSettingsPrincipleLocationViewModel) ||
                       viewModelType == typeof(EulaReadOnlyViewModel) ||
                       viewModelType == typeof(AppSettingsViewModel) ||
                       viewModelType == typeof(StringPickerRadioViewModel);
            }
            catch (Exception e)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(e);
                return false;
            }
        }

        /// <summary>
        /// Lists are created on first use; registering the same host twice makes it appear twice.
        /// </summary>
        public void Register(Type viewModelType, IFragmentHost host)
        {
            if (!_dictionary.ContainsKey(viewModelType))
            {
                _dictionary[viewModelType] = new List<IFragmentHost>();
            }

            _dictionary[viewModelType].Add(host);
        }

        /// <summary>
        /// Removes the host from every type's list but keeps the lists, even when they become
        /// empty.
        /// </summary>
        public void Unregister(IFragmentHost host)
        {
            for (var i = 0; i < _dictionary.Count; i++)
            {
                _dictionary.ElementAt(i).Value.Remove(host);
            }
        }

        public override void Close(IMvxViewModel viewModel)
        {
            // Unlike Show, a null view model throws to the caller instead of being tracked.
            if (viewModel == null)
                throw new ArgumentNullException(nameof(viewModel));

            // Drops the newest history entry regardless of which view model is closing.
            if (currentViewTypeStack.Any())
                currentViewTypeStack.Remove(currentViewTypeStack.Last());

            if (_dictionary.TryGetValue(viewModel.GetType(), out var fragments))
            {
                if (fragments != null && fragments.Count() > 0)
                {
                    // As in Show, the last registered host may handle the close and skip the
                    // default behaviour and animation.
                    if (fragments.Last().Close(viewModel))
                        return;
                }
            }

            base.Close(viewModel);

            if (IsSlideViewModel(viewModel.GetType()))
                Activity.OverridePendingTransition(2130772003, 2130772005);
        }

        private static bool IsScheduleViewModel(System.Type viewModelType)
            => viewModelType == typeof(ScheduleZoneDetailViewModel) ||
               viewModelType == typeof(NaScheduleZoneDetailViewModel);

        /// <summary>
        /// Screens shown and closed with custom slide transitions.
        /// </summary>
        private static bool IsSlideViewModel(System.Type viewModelType)
            => viewModelType == typeof(ZoneDetailViewModel) ||
               viewModelType == typeof(SecurityRecordingsListViewModel) ||
               viewModelType == typeof(SecurityRecordingsDetailViewModel) ||
               viewModelType == typeof(SettingsAlertRecipientsViewModel) ||
               viewModelType == typeof(SettingsLocationInfoViewModel) ||
               viewModelType == typeof(SettingsComfortViewModel) ||
               viewModelType == typeof(SettingsSecurityViewModel) ||
               viewModelType == typeof(SettingsChangePinViewModel) ||
               viewModelType == typeof(SettingsSelectDurationViewModel) ||
               viewModelType == typeof(SettingsSelectMinuteDurationViewModel) ||
               viewModelType == typeof(SettingsZoneListViewModel) ||
               viewModelType == typeof(SettingsSecurityCameraOrderListViewModel) ||
               viewModelType == typeof(SettingsViewSecurityContactsViewModel) ||
               viewModelType == typeof(SmartConnectionViewModel) ||
               viewModelType == typeof(SettingsViewEquipmentViewModel);
    }
}
