/*
 * A row in the quick-action picker that pairs a display name with an optional QuickActionType,
 * where a null action stands for the none choice. Its IsCurrent flag notifies bindings when set,
 * so the chosen row can be marked.
 */
using MvvmCross.Core.ViewModels;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.ViewModels.SmartHome
{
    public class QuickActionTypeEntry : MvxViewModel
    {
        private string _name;
        private QuickActionType? _quickAction;
        private bool _isCurrent;
        public string Name
        {
            get => _name;
            // Name and QuickAction raise no change notification, so they must be filled in before
            // the entry is bound.
            set => _name = value;
        }

        public QuickActionType? QuickAction
        {
            get => _quickAction;
            set => _quickAction = value;
        }

        public string Description
        {
            get
            {
                return Name;
            }
        }

        public bool IsCurrent
        {
            get => _isCurrent;
            set
            {
                _isCurrent = value;
                RaisePropertyChanged(() => IsCurrent);
            }
        }
    }
}
