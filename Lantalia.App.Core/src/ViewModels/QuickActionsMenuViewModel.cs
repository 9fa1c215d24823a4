/*
 * Builds the list of quick actions for a dropdown menu from the location's configured system
 * modes, and publishes a message to hide the menu when the empty space below it is pressed. The
 * constructor does all the list work: it resolves its services from the Mvx container, turns each
 * configured system mode into a quick action, drops unnamed ones and moves the Pressed action to
 * the end, then sets QuickActions once so bound views are notified.
 */
using System.Collections.Generic;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using System.Linq;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.ViewModels
{
    public class QuickActionsMenuViewModel : BaseViewModel
    {
        private ILocationSettings _locationSettings;
        private IQuickActionService _quickActionService;
        private List<QuickActionViewModel> _quickActions;

        public QuickActionsMenuViewModel()
        {
            // If the service is not registered, the constructor returns early and QuickActions
            // stays null.
            if (!Mvx.CanResolve<IQuickActionService>())
            {
                Mvx.Trace("QuickActionsMenuViewModel could not be resolved, has it been registered?");
                return;
            }

            _locationSettings = Mvx.Resolve<ILocationSettings>();
            _quickActionService = Mvx.Resolve<IQuickActionService>();

            var quickActionViewModels = new List<QuickActionViewModel>();

            if (_locationSettings.SystemModesConfiguration != null)
            {
                for (int i = 0; i < _locationSettings.SystemModesConfiguration.Count(); i++)
                {
                    // Skip(i).FirstOrDefault() takes the i-th configured entry, so actions keep
                    // the configuration's order.
                    var quickActionViewModel = _quickActionService.CreateNewOta(_locationSettings.SystemModesConfiguration.Skip(i).FirstOrDefault().SystemMode);

                    if (!string.IsNullOrEmpty(quickActionViewModel.Name))
                    {
                        quickActionViewModels.Add(quickActionViewModel);
                    }
                }
            }

            // SingleOrDefault gives null when there is no Pressed action, leaving the order as
            // built, and throws if more than one is present.
            var pressed = quickActionViewModels.Where(a => a.QuickActionType == QuickActionType.Pressed).SingleOrDefault();

            if (pressed != null)
            {
                // Removing and re-adding moves the Pressed action to the end, so [A, P, B] becomes
                // [A, B, P].
                quickActionViewModels.Remove(pressed);
                quickActionViewModels.Add(pressed);
            }

            QuickActions = quickActionViewModels;
        }

        public List<QuickActionViewModel> QuickActions
        {
            get { return _quickActions; }
            set
            {
                _quickActions = value;
                RaisePropertyChanged(() => QuickActions);
            }
        }

        /// <summary>
        /// Each read of this property creates a new command.
        /// </summary>
        public IMvxCommand OnEmptySpaceBelowQuickActionMenuPressed
        {
            get { return new MvxCommand(OnEmptySpacePressed); }
        }


        private void OnEmptySpacePressed()
        {
            MvxMessenger.Publish(new HideQuickActionDropdownMenuMessage(this));
        }
    }
}
