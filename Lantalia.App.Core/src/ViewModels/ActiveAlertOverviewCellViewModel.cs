/*
 * Holds one fault's time and type so a list cell can bind to them. Each setter stores the value
 * first and then raises the change, so a view reading the property during the notice sees the new
 * value.
 */
using System;
using MvvmCross.Core.ViewModels;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// A row for one active fault, holding the time it was raised and its type.
    /// </summary>
    public class ActiveAlertOverviewCellViewModel : MvxViewModel
    {
        private DateTime _faultDateTime;
        private FaultType _faultType;

        public ActiveAlertOverviewCellViewModel()
        {
        }

        public DateTime FaultDateTime
        {
            get { return _faultDateTime; }
            set {
                // No comparison with the old value is made, so setting the same time again still
                // notifies the view.
                _faultDateTime = value;
                RaisePropertyChanged(() => FaultDateTime);
            }
        }

        public FaultType FaultType
        {
            get { return _faultType; }
            set
            {
                _faultType = value;
                RaisePropertyChanged(() => FaultType);
            }
        }
    }
}
