/*
 * Shows the custom alerts of one zone. Init stores the zone id and calls Refresh, which clears
 * Alerts and asks the alerts service for that zone's list under a new request id. The reply comes
 * back as a messenger message on the main thread, and only a reply whose model carries the current
 * zone id replaces Alerts with one AlertListItemViewModel per alert model. Any
 * CustomAlertCrudResultModel message for the same zone triggers another Refresh, whichever view
 * model sent the request. Adding and showing an alert both navigate to EditCustomAlertViewModel
 * with the zone id, and -1 as alertId marks a new alert.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    public class CustomAlertListViewModel : BaseNetworkViewModel
    {
        private readonly ICustomAlertsService _service;
        /// <summary>
        /// The subscription tokens are held in fields so that both messenger subscriptions stay in
        /// place for as long as this view model lives.
        /// </summary>
        private readonly MvxSubscriptionToken _getToken;
        private readonly MvxSubscriptionToken _crudToken;
        private int _zoneId;

        public CustomAlertListViewModel(IRequestIdService requestIdService, IMvxMessenger messenger,
            ICustomAlertsService service)
        {
            _service = service;
            _getToken =
                messenger.SubscribeOnMainThread<ModelNetworkMessage<CustomAlertsModel>>(
                    OnCustomAlertsSuccess);

            _crudToken = messenger.SubscribeOnMainThread<ModelNetworkMessage<CustomAlertCrudResultModel>>(
                    OnCustomAlertCrudEvent);
        }


        public int ZoneId
        {
            get { return _zoneId; }
            set
            {
                _zoneId = value;
                RaisePropertyChanged(()=>ZoneId);
            }
        }

        public void Init(int zoneId)
        {
            ZoneId = zoneId;
            Refresh();
        }

        private void OnCustomAlertCrudEvent(ModelNetworkMessage<CustomAlertCrudResultModel> message)
        {
           //release the request id if it is ours
           CheckIsMyRequestIdRemoveIfItIs(message.RequestId);
           //see if it was our zone
           if (message.Model.ZoneId == ZoneId )
           {
                // The id check above does not gate this call, so a save or delete for this zone
                // made from another view model also reloads the list.
                Refresh();
           }

        }

        private void Refresh()
        {
            // Alerts stays null from here until a reply for this zone arrives, so bound views hold
            // no stale items while the request is pending.
            Alerts = null;
            _service.GetAlerts(NewRequestId(), ZoneId);
        }

        private void OnCustomAlertsSuccess(ModelNetworkMessage<CustomAlertsModel> message)
        {
            //release the request id if it is ours
            CheckIsMyRequestIdRemoveIfItIs(message.RequestId);
            //check we are handling the zone mentioned in the response  
            if (message.Model.ZoneId != _zoneId)
            {
                // A reply for another zone is dropped. For example, a late reply for zone 3 that
                // arrives after Init(5) leaves Alerts untouched.
                return;
            }

            //reduce down the alert model to a vm
            Alerts = message.Model.Alerts.Select(model => new AlertListItemViewModel(this, model)).ToList();

        }

        private string _zoneName;

        public string ZoneName
        {
            get { return _zoneName; }
            set
            {
                _zoneName = value;
                RaisePropertyChanged(()=>ZoneName);
            }
        }

        private List<AlertListItemViewModel> _alerts;

        public List<AlertListItemViewModel> Alerts
        {
            get { return _alerts; }
            set
            {
                _alerts = value;
                RaisePropertyChanged(()=>Alerts);
            }
        }

        public ICommand AddAlertCommand
        {
            // Each read of the property builds a new command around AddAlert.
            get { return new MvxCommand(AddAlert); }
        }

        private void AddAlert()
        {
            // EditCustomAlertViewModel.Init treats a negative alertId as a new alert, and its
            // SaveCommand creates rather than updates when the id is exactly -1.
            ShowViewModel<EditCustomAlertViewModel>(new {alertId = -1,zoneId = _zoneId});
        }

        public ICommand DeleteAlertCommand
        {
            get { return new MvxCommand<CustomAlertModel>(DeleteAlert); }
        }

        public void DeleteAlert(CustomAlertModel toDelete)
        {
            // Nothing changes locally here. The list reloads through OnCustomAlertCrudEvent when
            // the service's result for this zone arrives.
            _service.DeleteAlert(NewRequestId(),toDelete.CustomAlertId);
        }

        public void ShowAlert(CustomAlertModel model)
        {
            ShowViewModel<EditCustomAlertViewModel>(new {alertId = model.CustomAlertId,zoneId = _zoneId});
        } 

        public ICommand ShowAlertCommand
        {
            get { return new MvxCommand<CustomAlertModel>(ShowAlert); }
        } 
    }
}
