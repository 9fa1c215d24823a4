/*
 * Asks for the rooms of a zone, tagged with a request id the caller passes in.
 */
namespace Lantalia.App.Core.Services
{
    public interface IRoomService
    {
        void GetRoomsInZone(int requestId,
                            int zoneId);
    }
}
