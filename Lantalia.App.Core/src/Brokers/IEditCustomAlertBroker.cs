/*
 * Declares requests for an existing custom alert's model or for a new one, both scoped to a zone.
 */
namespace Lantalia.App.Core.Brokers
{
    public interface IEditCustomAlertBroker
    {
        void GetCustomAlertModel(int requestId, int alertId, int zoneId);
        void GetNewCustomAlertModel(int requestId, int zoneId);
    }
}
