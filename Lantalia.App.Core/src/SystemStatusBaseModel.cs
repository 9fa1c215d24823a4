/*
 * Shared base for the comfort and security mode list items: a name and description, plus bindable
 * active and left-border flags. It subscribes to no messages and ignores visibility changes, so
 * subclasses get a view model with no lifecycle work.
 */
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Core
{
    public class SystemStatusBaseModel : BaseViewModel
    {
        /// <summary>
        /// Name and Description raise no change notification, so set them before binding.
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }

        public SystemStatusBaseModel(IBaseIoCContainer baseIoCContainer) : base(baseIoCContainer)
        {
        }

        private bool _isActive;

        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value, nameof(IsActive));
        }

        private bool _showLeftBorder;

        public bool ShowLeftBorder
        {
            get => _showLeftBorder;
            set => SetProperty(ref _showLeftBorder, value, nameof(ShowLeftBorder));
        }

        public override void SubscribeMessages()
        {
        }

        public override void UnSubscribeMessages()
        {
        }

        public override void EnsureMessageSubscriptionsRemoved()
        {
        }

        protected override void OnVisibilityChanged()
        {
        }
    }
}
