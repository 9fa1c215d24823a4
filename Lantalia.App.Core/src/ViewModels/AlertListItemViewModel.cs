/*
 * Row view model for one custom alert in a list. It holds the parent CustomAlertListViewModel and
 * delegates show and delete to it, passing this row's model. Each command read builds a new
 * MvxCommand.
 */
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.ViewModels
{
    public class AlertListItemViewModel : MvxViewModel
    {
        private CustomAlertListViewModel _parent;
        private CustomAlertModel _model;

        public AlertListItemViewModel(CustomAlertListViewModel parent, CustomAlertModel model)
        {
            _parent = parent;
            _model = model;
        }

        public System.Windows.Input.ICommand ShowCommand
        {
            get
            {
                return new MvxCommand(() => _parent.ShowAlert(Model));
            }
        }

        public System.Windows.Input.ICommand DeleteCommand
        {
            get
            {
                return new MvxCommand(() => _parent.DeleteAlert(Model));
            }
        }

        public CustomAlertModel Model
        {
            get
            {
                return _model;
            }
            // The setter is private, and the constructor writes the field directly, so no change
            // notice fires at construction.
            private set
            {
                _model = value;
                RaisePropertyChanged(() => Model);
            }
        }

        public override string ToString()
        {
            if (Model == null)
            {
                return "Null";
            }
            // An alert with id 7 in Kitchen at 21 gives "Id:7, Room:Kitchen, Temp:21"; a null
            // model gives "Null" instead.
            return string.Format("Id:{0}, Room:{1}, Temp:{2}", Model.CustomAlertId, Model.SelectedRoomName, Model.Temperature);
        }
    }
}
