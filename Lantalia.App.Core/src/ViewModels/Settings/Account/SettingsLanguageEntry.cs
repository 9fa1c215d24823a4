/*
 * List row for one UserLanguage in the language picker. It exposes a localised display name and an
 * IsCurrent flag that notifies bindings when it changes.
 */
using Lantalia.App.Core.Helpers;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.ViewModels.Settings.Account
{
    public class SettingsLanguageEntry : BaseViewModel
    {
        public SettingsLanguageEntry(IBaseIoCContainer baseIoCContainer)
            : base(baseIoCContainer)
        {
        }
        public UserLanguage Value { get; set; }
        /// <summary>
        /// Looked up again on every read from the current Value, so it follows later changes to
        /// Value.
        /// </summary>
        public string Name => LocalisationHelper.GetUserLanguageNameLocalised(Value);
        public string Description => Name;

        private bool _isCurrent;
        public bool IsCurrent
        {
            get => _isCurrent;
            set
            {
                _isCurrent = value;
                RaisePropertyChanged(() => IsCurrent);
            }
        }
        /// <summary>
        /// These overrides are empty because the entry has no messages or visibility changes to
        /// handle.
        /// </summary>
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
