/*
 * Represents one quick-action entry in a comfort-system list. Setup stores the action type and the
 * owning location view model, and fills Name and Description in upper case from localised text.
 * ItemPressed then hands the action back to that owner. Setup must run before ItemPressed is
 * executed, because the command calls ParentViewModel without a null check.
 */
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core
{
    public class ComfortSystemModeModel : SystemStatusBaseModel
    {
        public bool Active { get; set; }
        public int ActiveTill { get; set; }

        private QuickActionType _quickActionType;
        public QuickActionType QuickActionType
        {
            get { return _quickActionType; }
            set
            {
                SetProperty(ref _quickActionType, value);
            }
        }
        private LocationBaseViewModel _parentViewModel;
        public LocationBaseViewModel ParentViewModel
        {
            get { return _parentViewModel; }
            set
            {
                SetProperty(ref _parentViewModel, value);
            }
        }

        public ComfortSystemModeModel(IBaseIoCContainer baseIoCContainer) : base(baseIoCContainer) 
        {
        }

        public void Setup(QuickActionType value, LocationBaseViewModel parentValue)
        {
            QuickActionType = value;
            ParentViewModel = parentValue;

            // An empty localised name means the action has no entry in the localisation file. Name
            // and Description then stay as they were, and only a debug line is logged.
            if (!string.IsNullOrEmpty(LocalisationHelper.GetQuickModeLocalisedName(value)))
            {
                Name = LocalisationHelper.GetQuickModeLocalisedName(value).ToUpper();
                Description = LocalisationHelper.GetQuickModeLocalisedDescription(value).ToUpper();
            }
            else
            {
                Logger.Debug("QuickActionType not in localisation file!!!... this may be deliberate : " + $"Location{value.ToString()}QuickMode".ToUpper());
            }
        }

        /// <summary>
        /// A new command instance is built on each read of this property.
        /// </summary>
        public IMvxCommand ItemPressed => new MvxCommand(()=>
        {
            ParentViewModel.QuickActionClicked(QuickActionType);
        });
    }
}
