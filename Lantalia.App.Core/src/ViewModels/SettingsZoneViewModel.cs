/*
 * Presents one zone of a zone list. Its name and hot-water flag are read and written straight
 * through to a SettingsZoneModel, and its edit state comes from the parent list.
 */
using System.Linq.Expressions;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// Provides a view for a zone
    /// </summary>
    public class SettingsZoneViewModel : MvxViewModel
    {
        private SettingsZoneListViewModel _parent;
        private SettingsZoneModel _model;

        public SettingsZoneViewModel(SettingsZoneListViewModel parent, SettingsZoneModel model)
        {
            _parent = parent;
            _model = model;
        }

        public SettingsZoneModel Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
                RaisePropertyChanged(() => Model);
            }
        }

        private string _name;
        /// <summary>
        /// Both get and set go through the model, so Name throws NullReferenceException while Model
        /// is null.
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

        private bool _isHotWater;
        /// <summary>
        /// Like Name, this reads from and writes to the model, and fails the same way when Model is
        /// null.
        /// </summary>
        public bool IsHotWater
        {
            get
            {
                return _model.IsHotWater;
            }
            set
            {
                _isHotWater = _model.IsHotWater = value;

                RaisePropertyChanged(() => IsHotWater);
            }
        }

        private bool _edit;
        /// <summary>
        /// Read-only and computed from the parent's TableStateEditable on each get. No change
        /// notification is raised here when that value changes.
        /// </summary>
        public bool Edit
        {
            get { return _parent.TableStateEditable; }
        }

        /// <summary>
        /// Returns the text Null when there is no model, so calling it never dereferences a null
        /// model.
        /// </summary>
        public override string ToString()
        {
            if (Model == null)
            {
                return "Null";
            }
            else
            {
                return Model.Name;
            }
        }
    }
}
