/*
 * Shows MvvmCross view models as Android dialog fragments, dismisses them again, and keeps every
 * dialog it shows on a stack. Show maps the requested view model type to a fragment class, loads
 * the view model through IMvxViewModelLoader, shows the fragment on the given FragmentManager and
 * pushes it. Close only ever dismisses the top entry, and only when its view model is the one
 * passed in. Both return false when they don't handle the request, so the caller can fall back to
 * another way of presenting it.
 */
using System.Collections.Generic;
using Android.Content;
using AndroidX.Fragment.App;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Droid.Presenters;
using Lantalia.App.Droid.Views;
using Lantalia.App.Droid.Views.Schedule;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid
{
    public class MvxDialogFragmentHost : IFragmentHost
    {
        /// <summary>
        /// Passed to the fragment constructors that take a context; some fragments below are built
        /// without it.
        /// </summary>
        private readonly Context _context;
        /// <summary>
        /// Holds dialogs in the order they were shown, so the top is the most recently shown one
        /// still tracked.
        /// </summary>
        private readonly Stack<MvxDialogFragment> _dialogFragments = new Stack<MvxDialogFragment>();
        private readonly FragmentManager _fragmentManager;
        

        public MvxDialogFragmentHost(Context context, FragmentManager fragmentManager)
        {
            _context = context;
            _fragmentManager = fragmentManager;
        }

        /// <summary>
        /// Closing is strictly last-in, first-out: a view model that is open but not on top is not
        /// found, and the method logs the mismatch and returns false.
        /// </summary>
        public bool Close(IMvxViewModel viewModel)
        {
            if (_dialogFragments.Count > 0)
            {
                var dialogFragment = _dialogFragments.Peek();

                if (dialogFragment.ViewModel == viewModel)
                {
                    LoggerHelper.Trace($"Popping dialog fragment: {viewModel.GetType()}");

                    // Pop removes the entry before its dialog is dismissed, so the stack no longer
                    // holds it afterwards.
                    _dialogFragments.Pop().Dialog.Dismiss();
                    return true;
                }
                LoggerHelper.Trace($"Close but specified viewmodel: {viewModel.GetType()} is not the same as current dialog fragment viewmodel: {dialogFragment.ViewModel.GetType()}");
            }

            return false;
        }


        public bool Show(MvxViewModelRequest request)
        {
            // Only the top dialog is checked for a duplicate; a dialog of the same type deeper in
            // the stack does not stop a new one.
            var newTopDialog = _dialogFragments.Count > 0 ? _dialogFragments.Peek() : null;

            // A matching top dialog that is no longer visible does not block the request; a new
            // one is shown and pushed above it.
            if (newTopDialog != null && newTopDialog.ViewModel.GetType() == request.ViewModelType && newTopDialog.IsVisible)
            {
                LoggerHelper.Warning(
                    $"MvxDialogFragmentHost already has a top level dialog of type {request.ViewModelType} - not displaying a second one");
                // Returns true so the caller treats the request as handled even though nothing new
                // is shown.
                return true;
            }

            var messenger = Mvx.Resolve<IMvxMessenger>();

            if (request.ViewModelType == typeof(QuickActionsSettingsViewModel))
            {
                // Each branch follows the same steps: build the view model from the request, show
                // the fragment with an empty tag, then push it so Close can find it later.
                var dialogFragment = new QuickActionsSettingsDialogFragment(_context) { ViewModel = (QuickActionsSettingsViewModel)BuildViewModel(request) };
                LoggerHelper.Trace("Creating QuickActionsSettingsDialogFragment");
                dialogFragment.Show(_fragmentManager, string.Empty);
                _dialogFragments.Push(dialogFragment);
                return true;
            }

            if (request.ViewModelType == typeof(SetTemperatureViewModel))
            {
                var dialogFragment = new SetTemperatureDialogFragment(_context) { ViewModel = (SetTemperatureViewModel)BuildViewModel(request) };
                dialogFragment.Show(_fragmentManager, string.Empty);
                _dialogFragments.Push(dialogFragment);
                return true;
            }

            if (request.ViewModelType == typeof(SetHotWaterViewModel))
            {
                var dialogFragment = new SetHotWaterDialogFragment(_context) { ViewModel = (SetHotWaterViewModel)BuildViewModel(request) };
                dialogFragment.Show(_fragmentManager, string.Empty);
                _dialogFragments.Push(dialogFragment);
                return true;
            }

            if (request.ViewModelType == typeof(StringPickerViewModel))
            {
                var dialogFragment = new StringPickerDialogFragment(_context) { ViewModel = (StringPickerViewModel)BuildViewModel(request) };
                dialogFragment.Show(_fragmentManager, string.Empty);
                _dialogFragments.Push(dialogFragment);
                return true;
            }

            if (request.ViewModelType == typeof(StringPickerRadioViewModel))
            {
                // The radio picker, schedule copy and schedule delete fragments are created
                // without the context.
                var dialogFragment = new StringPickerRadioDialogFragment { ViewModel = (StringPickerRadioViewModel)BuildViewModel(request) };
                dialogFragment.Show(_fragmentManager, string.Empty);
                _dialogFragments.Push(dialogFragment);
                return true;
            }

            if (request.ViewModelType == typeof(ScheduleCopyViewModel))
            {
                var dialogFragment = new ScheduleCopyView{ ViewModel = (ScheduleCopyViewModel)BuildViewModel(request) };
                dialogFragment.Show(_fragmentManager, string.Empty);
                _dialogFragments.Push(dialogFragment);
                return true;
            }

            if (request.ViewModelType == typeof(ScheduleDeleteViewModel))
            {
                var dialogFragment = new ScheduleDeleteDialogFragment { ViewModel = (ScheduleDeleteViewModel)BuildViewModel(request) };
                dialogFragment.Show(_fragmentManager, string.Empty);
                _dialogFragments.Push(dialogFragment);
                return true;
            }

            // View model types not listed above fall through to false, and nothing is pushed.
            return false;
        }

        public void ClearFragments()
        {
        }


        /// <summary>
        /// Loads the view model from the request alone, passing null for the saved state bundle.
        /// </summary>
        private static IMvxViewModel BuildViewModel(MvxViewModelRequest request)
        {
            var viewModelLoader = Mvx.Resolve<IMvxViewModelLoader>();
            return viewModelLoader.LoadViewModel(request, null);
        }
    }
}
