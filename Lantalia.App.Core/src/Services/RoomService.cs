using System;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Apis;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.Services
{
    /// <summary>
    /// Asks the room API for a zone's rooms and publishes the answer, or a general error, under the
    /// caller's requestId, as CustomAlertsService does for alerts.
    /// </summary>
    public class RoomService : IRoomService
    {
        private readonly IMvxMessenger _messenger;
        private readonly IRoomApi _api;

        public RoomService(IMvxMessenger messenger, IRoomApi api)
        {
            _messenger = messenger;
            _api = api;
        }

        public void GetRoomsInZone(int requestId, int zoneId)
        {
            _api.GetRoomsInZone(requestId, zoneId, OnGetRoomsSuccess, OnGetRoomsError);
        }

        private void OnGetRoomsSuccess(int requestId, RoomsInModel model)
        {
            _messenger.Publish(new ModelNetworkMessage<RoomsInModel>(this, requestId, model));
        }

        private void OnGetRoomsError(int requestId, Exception obj)
        {
            _messenger.Publish(new ApiGeneralErrorMessage(this, requestId));
        }
    }
}
