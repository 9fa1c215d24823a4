/*
 * Answers custom alert create, update, delete and read calls with canned models, each delivered
 * later through the base class queue. The error callbacks are never called and nothing is stored,
 * so a created alert never shows up in later reads.
 */
using System.Collections.Generic;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.Apis
{
	public class MockCustomAlertApi
		: BaseMockApi
		, ICustomAlertApi
	{
        /// <summary>
        /// Ids for created alerts start at 999 and rise by one per create. The increment sits
        /// inside the queued action, so an id is taken when the callback runs, not when create is
        /// called.
        /// </summary>
        int fakeNewAlertId = 999;

        public void CreateCustomAlert(int requestId, CustomAlertModel model, System.Action<int, CustomAlertCrudResultModel> success, System.Action<int, System.Exception> error)
		{
			Enqueue(() => success.Invoke(requestId, new CustomAlertCrudResultModel
				{
					ZoneId = 1234, 
                    AlertId = fakeNewAlertId++
				}));
		}

		/// <summary>
		/// Update and delete echo the caller's alert id alongside the fixed zone id 1234.
		/// </summary>
		public void UpdateCustomAlert(int requestId, CustomAlertModel model, System.Action<int, CustomAlertCrudResultModel> success, System.Action<int, System.Exception> error)
		{
			Enqueue(() => success.Invoke(requestId, new CustomAlertCrudResultModel
			{
				ZoneId = 1234,
				AlertId = model.CustomAlertId
			}));
		}

		public void DeleteCustomAlert(int requestId, int alertId, System.Action<int, CustomAlertCrudResultModel> success, System.Action<int, System.Exception> error)
		{
			Enqueue(() => success.Invoke(requestId, new CustomAlertCrudResultModel
			{
				ZoneId = 1234,
				AlertId = alertId
			}));
		}

		public void GetCustomAlert(int requestId, int alertId, System.Action<int, CustomAlertModel> success, System.Action<int, System.Exception> error)
		{
			Enqueue(() => success.Invoke(requestId, new CustomAlertModel
			{
				CustomAlertId = alertId,
				IsHigherThan = true,
				Hours = 5,
				SelectedRoomName = "Kitchen",
				Temperature = 12,
			}));
		}

		/// <summary>
		/// Returns the same three alerts for every zone; only ZoneId echoes the argument.
		/// </summary>
		public void GetCustomAlerts(int requestId, int zoneId, System.Action<int, CustomAlertsModel> success, System.Action<int, System.Exception> error)
		{
			Enqueue(() => success.Invoke(requestId, new CustomAlertsModel
			{
				ZoneId = zoneId, 
				Alerts = new List<CustomAlertModel>
				{
					new CustomAlertModel { CustomAlertId = 12, IsHigherThan = true, Hours = 1, SelectedRoomName = "Lounge", Temperature = 12},
					new CustomAlertModel { CustomAlertId = 13, IsHigherThan = true, Hours = 1, SelectedRoomName = "Kitchen", Temperature = 14},
					new CustomAlertModel { CustomAlertId = 14, IsHigherThan = false, Hours = 2, SelectedRoomName = "Bedroom 1", Temperature = 14}					
				}
			}));
		}
	}
}
