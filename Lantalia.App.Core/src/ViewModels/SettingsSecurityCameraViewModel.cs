/*
 * Wraps one security camera model for a list item owned by an order-list view model. The displayed
 * name reads from and writes to the wrapped model, so edits in the list change the model object
 * directly.
 */
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsSecurityCameraViewModel : MvxViewModel
    {
        private readonly SettingsSecurityCameraOrderListViewModel _parent;
        private SettingsSecurityCameraModel _model;
        private string _name;

        public SettingsSecurityCameraViewModel(SettingsSecurityCameraOrderListViewModel parent, SettingsSecurityCameraModel model)
        {
            _parent = parent;
            _model = model;
        }

        public SettingsSecurityCameraModel Model
        {
            get
            {
                return _model;
            }
            set
            {
                SetProperty(ref _model, value);
            }
        }
        /// <summary>
        /// Reading Name requires a non-null model. Setting it writes the value to the model and to
        /// _name, then raises the change for Name only.
        /// </summary>
        public string Name
        {
            get
            {
                return _model.Name;
            }
            set
            {
                _name = _model.Name = value;

                RaisePropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Returns "Null" for a missing model, so the item can be printed or logged without
        /// throwing, unlike the Name getter.
        /// </summary>
        public override string ToString()
        {
            if (Model == null)
            {
                return "Null";
            }

            return Model.Name;
        }
    }
}
