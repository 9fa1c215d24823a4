/*
 * Builds the data for editing a custom alert. It sends a room list request and an alert request
 * under fresh request ids, and lets a BrokeredRequestMonitor join their replies into one
 * EditCustomAlertModel published under the caller's request id.
 */
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Brokers
{
	public class EditCustomAlertBroker
		: IEditCustomAlertBroker
	{
		private readonly IMvxMessenger _messenger;
		private readonly ICustomAlertsService _customAlertService;
        private readonly IRoomService _roomService;
        private readonly IRequestIdService _requestIdService;

        public EditCustomAlertBroker(IMvxMessenger messenger, ICustomAlertsService customAlertService, IRoomService roomService, IRequestIdService requestIdService)
        {
			_messenger = messenger;
			_customAlertService = customAlertService;
		    _roomService = roomService;
		    _requestIdService = requestIdService;
		}

		public void GetCustomAlertModel(int requestId, int alertId, int zoneId)
		{
			GetCustomAlertViewModelCommon(requestId, alertId, zoneId);
		}

		public void GetNewCustomAlertModel(int requestId, int zoneId)
		{
			// An alert id of -1 marks a new alert that has no stored id.
			GetCustomAlertViewModelCommon(requestId, -1, zoneId);
		}

	    private void GetCustomAlertViewModelCommon(int requestId, int alertId, int zoneId)
	    {
		    var roomsRequestId = _requestIdService.NextId;
		    var getCustomAlertRequestId = _requestIdService.NextId;
		    var brokeredRequest = new BrokeredRequestMonitor<RoomsInModel, CustomAlertModel, EditCustomAlertModel>(
			    _messenger, requestId, roomsRequestId, getCustomAlertRequestId, (roomsInModel, customAlertModel) =>
				    new EditCustomAlertModel
				    {
					    CustomAlertModel = customAlertModel,
					    RoomsInModel = roomsInModel
				    });

		    // For a new alert the monitor receives a default model up front, so the room reply
		    // alone can complete the request.
		    if (alertId == -1)
		    {
			    brokeredRequest.InsertModel2(new CustomAlertModel
			    {
				    Hours = 3,
				    IsHigherThan = true,
				    SelectedRoomName = null,
				    Temperature = 20,
                    CustomAlertId = -1
			    });
		    }

		    // The monitor subscribes before either request is sent, so a fast reply cannot be
		    // missed. The alert request is still sent for id -1, and its reply replaces the
		    // default if it arrives before the rooms.
		    _customAlertService.GetAlert(getCustomAlertRequestId, alertId);
		    _roomService.GetRoomsInZone(roomsRequestId, zoneId);
		}
	}
}
