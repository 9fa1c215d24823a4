/*
 * Answers any room request with the same six room names and echoes the zone id, queuing the
 * success callback on the base class timer; the error callback is never used.
 */
using System.Collections.Generic;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.Apis
{
	public class MockRoomApi
		: BaseMockApi
		, IRoomApi
	{
		public void GetRoomsInZone(int requestId, int zoneId, System.Action<int, RoomsInModel> success, System.Action<int, System.Exception> error)
		{
			Enqueue(() => success.Invoke(requestId, new RoomsInModel
				{
					ZoneId = zoneId, 
					Rooms = new List<string> { "Lounge", "Kitchen", "Bedroom 1", "Bedroom 2", "Bedroom 3", "Bedroom 4"}
				}));
		}
	}
}
