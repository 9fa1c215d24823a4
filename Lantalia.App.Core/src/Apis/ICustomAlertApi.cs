/*
 * Declares create, read, update, delete and list calls for custom alerts. Each call takes a
 * requestId and reports through either a success delegate or an error delegate, and both delegates
 * receive an int first.
 */
using System;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.Apis
{
    public interface ICustomAlertApi
    {
        void CreateCustomAlert(int requestId, CustomAlertModel model, Action<int, CustomAlertCrudResultModel> success, Action<int, Exception> error);
        void UpdateCustomAlert(int requestId, CustomAlertModel model, Action<int, CustomAlertCrudResultModel> success, Action<int, Exception> error);
        void DeleteCustomAlert(int requestId, int alertId, Action<int, CustomAlertCrudResultModel> success, Action<int, Exception> error);
        void GetCustomAlert(int requestId, int alertId, Action<int, CustomAlertModel> success, Action<int, Exception> error);
        /// <summary>
        /// Alerts are listed by zone id, while single-alert reads and deletes go by alert id.
        /// </summary>
        void GetCustomAlerts(int requestId, int zoneId, Action<int, CustomAlertsModel> success, Action<int, Exception> error);
    }
}
