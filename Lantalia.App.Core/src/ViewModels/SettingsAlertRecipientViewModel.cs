/*
 * Wraps one SettingsRecipientModel so it can be shown as an item in the recipients list, keeping a
 * reference to the parent list view model; its text form is the recipient email, or "Null" when
 * there is no model.
 */
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsAlertRecipientViewModel : MvxViewModel
    {
        private SettingsAlertRecipientsViewModel _parent;
        private SettingsRecipientModel _model;

        public SettingsAlertRecipientViewModel(SettingsAlertRecipientsViewModel parent, SettingsRecipientModel model)
        {
            _parent = parent;
            _model = model;
        }

        public SettingsRecipientModel Model
        {
            get { return _model; }
            // Only this class can replace the model, and doing so notifies bindings; the
            // constructor assigns the field directly, so no notification is raised at creation.
            private set
            {
                _model = value;
                RaisePropertyChanged(() => Model);
            }
        }

        public override string ToString()
        {
            if (Model == null)
                return "Null";

            return Model.RecipientEmail;
        }
    }
}
