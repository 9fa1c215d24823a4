/*
 * Declares custom-alert calls to get, list by zone, update, delete and create. Each takes a
 * requestId and returns nothing.
 */
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.Services
{
    public interface ICustomAlertsService
    {
        void GetAlert(int requestId, int alertId);

        void GetAlerts(int requestId, int zoneId);

        void UpdateAlert(int requestId, CustomAlertModel model);

        void DeleteAlert(int requestId, int alertId);

        void CreateAlert(int requestId, CustomAlertModel model);
    }
}
