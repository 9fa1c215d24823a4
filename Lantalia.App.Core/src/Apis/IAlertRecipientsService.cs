/*
 * Declares a fetch of a location's alert recipients that takes no callbacks and has no return
 * value.
 */
namespace Lantalia.App.Core.Apis
{
    public interface IAlertRecipientsService
    {
        void GetAlertRecipients(int requestId, string locationId);
    }
}
