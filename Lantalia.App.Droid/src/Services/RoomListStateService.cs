/*
 * Exposes the room list state that AndroidSettingsHelper keeps for RoomListState. Callers can read
 * or replace the shared instance and queue its background save to the JSON cache.
 */
using Android.Content;
using MvvmCross.Core.ViewModels;
using Jallavik.Utilities;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Droid.Services
{
	public class RoomListStateService : IRoomListStateService
	{
        public RoomListStateService()
        {
        }

		public RoomListState RoomListState
		{
			get { return AndroidSettingsHelper<RoomListState>.Settings; }
			set { AndroidSettingsHelper<RoomListState>.Settings = value; }
		}

		public void Save()
		{
			AndroidSettingsHelper<RoomListState>.Save();
		}

		public void EnsureLoaded()
		{
			AndroidSettingsHelper<RoomListState>.EnsureLoaded();
		}
	}
}
