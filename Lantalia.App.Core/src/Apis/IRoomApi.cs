/*
 * Declares a callback-style fetch of the rooms in a zone, with success and error delegates.
 */
using System;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.Apis
{
    public interface IRoomApi
    {
        void GetRoomsInZone(int requestId, int zoneId, Action<int, RoomsInModel> success, Action<int, Exception> error);
    }
}
