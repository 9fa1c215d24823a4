/*
 * Edits one custom alert for a zone, either a new alert or an existing one. Init asks the edit
 * broker for a blank model when alertId is negative, and for the stored model otherwise; each
 * request is tagged with a new request id. The matching reply fills Rooms and the alert fields,
 * and maps the saved room name to SelectedRoomIndex. SaveCommand builds a CustomAlertModel from
 * the current fields and calls CreateAlert when AlertId is -1, or UpdateAlert otherwise. The view
 * closes itself once a CRUD result carrying one of its own request ids comes back. Both handlers
 * act only on messages whose request id this view model issued.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Brokers;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    public class EditCustomAlertViewModel : BaseNetworkViewModel
    {
        private readonly ICustomAlertsService _customerAlertsService;
        private readonly IEditCustomAlertBroker _editCustomerAlertBroker;
        private readonly MvxSubscriptionToken _getToken;
        /// <summary>
        /// Both tokens are kept in fields so the subscriptions stay in place while the view is
        /// open.
        /// </summary>
        private readonly MvxSubscriptionToken _crearteOrUpdateToken;

        public EditCustomAlertViewModel(IRequestIdService requestIdService, IMvxMessenger messenger
            , ICustomAlertsService customerAlertsService, IEditCustomAlertBroker editCustomerAlertBroker)
        {
            _customerAlertsService = customerAlertsService;
            _editCustomerAlertBroker = editCustomerAlertBroker;
            _getToken = messenger.SubscribeOnMainThread<ModelNetworkMessage<EditCustomAlertModel>>(
                OnEditCustomAlertSuccessMessage);
            _crearteOrUpdateToken =
                messenger.SubscribeOnMainThread<ModelNetworkMessage<CustomAlertCrudResultModel>>(
                    OnCustomAlertCreateOrUpdateSuccess);
        }

        private void OnCustomAlertCreateOrUpdateSuccess(
            ModelNetworkMessage<CustomAlertCrudResultModel> message)
        {
            // Only a result for a request this view model issued closes it. Results for saves or
            // deletes sent by other view models pass through without effect.
            if (CheckIsMyRequestIdRemoveIfItIs(message.RequestId))
            {
                Close(this);
            }
        }

        private int _zoneId;

        public int ZoneId
        {
            get { return _zoneId; }
            set
            {
                _zoneId = value;
                RaisePropertyChanged(() => ZoneId);
            }
        }

        private int _alertId;

        public int AlertId
        {
            get { return _alertId; }
            set
            {
                _alertId = value;
                RaisePropertyChanged(() => AlertId);
            }
        }

        private bool _isHigherThan;

        public bool IsHigherThan
        {
            get { return _isHigherThan; }
            set
            {
                _isHigherThan = value;
                RaisePropertyChanged(() => IsHigherThan);
            }
        }

        private int _temperature;

        public int Temperature
        {
            get { return _temperature; }
            set
            {
                _temperature = value;
                RaisePropertyChanged(() => Temperature);
            }
        }

        private int _hours;

        public int Hours
        {
            get { return _hours; }
            set
            {
                _hours = value;
                RaisePropertyChanged(() => Hours);
            }
        }

        private int _selectedRoomIndex;

        public int SelectedRoomIndex
        {
            get { return _selectedRoomIndex; }
            set
            {
                _selectedRoomIndex = value;
                RaisePropertyChanged(() => SelectedRoomIndex);
            }
        }

        private List<string> _rooms = null;

        public List<string> Rooms
        {
            get { return _rooms; }
            set
            {
                _rooms = value;
                RaisePropertyChanged(() => Rooms);
            }
        }

        private void OnEditCustomAlertSuccessMessage(ModelNetworkMessage<EditCustomAlertModel> message)
        {
            // Replies to other view models' requests are ignored, so the fields change only in
            // answer to this view's own Init request.
            if (CheckIsMyRequestIdRemoveIfItIs(message.RequestId))
            {
                // Rooms is assigned first because FindSelectedRoomIndex looks the saved name up in
                // it.
                Rooms = message.Model.RoomsInModel.Rooms;
                IsHigherThan = message.Model.CustomAlertModel.IsHigherThan;
                Temperature = message.Model.CustomAlertModel.Temperature;
                Hours = message.Model.CustomAlertModel.Hours;
                SelectedRoomIndex = FindSelectedRoomIndex(message.Model.CustomAlertModel.SelectedRoomName);
            }
        }

        /// <summary>
        /// Returns the position of the name in Rooms, and falls back to 0 when the name is null or
        /// not found. For example, with Rooms [Kitchen, Hall], Hall gives 1 and Loft gives 0, so
        /// the first room is preselected.
        /// </summary>
        private int FindSelectedRoomIndex(string selectedRoomName)
        {
            var res = -1;
            if (selectedRoomName != null)
            {
                res = Rooms.IndexOf(selectedRoomName);
            }

            if (res < 0)
            {
                res = 0;
            }

            return res;
        }

        public void Init(int alertId, int zoneId)
        {
            AlertId = alertId;
            // Any negative id loads a blank model for the zone. An id of 0 or more loads that
            // stored alert.
            if (alertId < 0) //new one
            {
                _editCustomerAlertBroker.GetNewCustomAlertModel(NewRequestId(), zoneId);
            }
            else
            {
                _editCustomerAlertBroker.GetCustomAlertModel(NewRequestId(), alertId, zoneId);
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Saving does nothing until the broker reply has filled Rooms, so a tap before
                    // loading finishes sends no request.
                    if (_rooms == null)
                    {
                        return;
                    }
                    // SelectedRoomName is null when the index falls outside Rooms. For example,
                    // index 2 with two rooms sends no room name.
                    var toSave = new CustomAlertModel()
                    {
                        CustomAlertId = AlertId,
                        IsHigherThan = IsHigherThan,
                        Hours = Hours,
                        SelectedRoomName = SelectedRoomIndex >= 0 && SelectedRoomIndex < _rooms.Count
                            ? _rooms[SelectedRoomIndex] : null,
                        Temperature = Temperature
                    };
                    // Only exactly -1 creates a new alert, and any other id is sent as an update.
                    if (AlertId == -1)
                    {
                        // The view stays open after this call. It closes in
                        // OnCustomAlertCreateOrUpdateSuccess when the result for this request id
                        // arrives.
                        _customerAlertsService.CreateAlert(NewRequestId(),toSave);
                    }
                    else
                    {
                        _customerAlertsService.UpdateAlert(NewRequestId(), toSave);
                    }
                });
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                // Closes the view without saving and without sending any request.
                return new MvxCommand(() => Close(this));
            }
        }
    }
}
