/*
 * Holds a settable RoomListState along with Save and EnsureLoaded methods.
 */
namespace Lantalia.App.Core.Services
{
    public interface IRoomListStateService
    {
        RoomListState RoomListState { get; set; }

        void Save();
        void EnsureLoaded();
    }
}
