/*
 * Wraps the panel, device, service and push-notification endpoints. Each method builds one request
 * through the injected factory and returns the TcApiHelper's response as received. Every method
 * sends JSON Accept and Content-Type headers, the configured Host and the caller's session token
 * in x-session-token. Path values go in either by concatenation and String.Format or through
 * AddUrlSegment placeholders. Bodies are built per call from the arguments: dictionaries for
 * notification calls, KeyValue objects for status and time zone, and an object wrapping a
 * keyValues list for device services. Several PUT commands send a fixed KeyValue whose key and
 * value are both empty.
 */
using System;
using RestSharp.Shim;
using System.Net.Http;
using System.Threading.Tasks;
using ExternalConfigurations;
using Obdalia.Api.Models.PanelInstall.Request;
using System.Collections.Generic;

namespace Obdalia.ApiWrapper
{
    public class TcPanelApi : ITcPanelApi
    {
        /// <summary>
        /// Supplies the request factory for every method; it is set only in the constructor.
        /// </summary>
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;
        private TcApiHelper _helper;

        public TcPanelApi(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase, TcApiHelper helper)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;
            _helper = helper;
        }

		public async Task<IRestResponse> PostUserNotificationUnsubscribe(string accessToken, List<string> deviceTokens = null, List<string> deviceNames = null)
		{
			var unsubscribeNotificationRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/accounts/notification/unsubscribe", Method.POST);
			unsubscribeNotificationRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			unsubscribeNotificationRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			unsubscribeNotificationRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			unsubscribeNotificationRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

			// Only the non-null lists become keys. Passing just deviceTokens gives a body with a
			// single "deviceTokens" entry; an empty but non-null list is still included.
			var content = new Dictionary<string, List<string>>();
			if (deviceTokens != null)
				content.Add("deviceTokens", deviceTokens);
			if (deviceNames != null)
				content.Add("deviceNames", deviceNames);

			// When both lists are null, no body is attached and the POST goes out with headers
			// only.
			if (content.Count > 0)
				unsubscribeNotificationRequest.AddBody(content);

            return await _helper.ExecuteTaskAsync(unsubscribeNotificationRequest);
		}

		public async Task<IRestResponse> PostUserNotificationSubscription(string accessToken, string platform, string platformToken, string locale = "en")
		{
			var registerNotificationRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/accounts/notification/subscribe", Method.POST);
			registerNotificationRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			registerNotificationRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			registerNotificationRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			registerNotificationRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

			// The locale defaults to "en" and category is always the literal "none". Platform and
			// platformToken are passed through unchanged, including null.
			var content = new Dictionary<string, string>()
			{
				{"platform", platform},
				{"platformToken", platformToken},
				{"locale", locale},
				{"category", "none"}
			};

			registerNotificationRequest.AddBody(content);

            return await _helper.ExecuteTaskAsync(registerNotificationRequest);
		}

		public async Task<IRestResponse> GetServicesAsync(string accessToken, bool cached = true)
		{
			// A plain GET to domoweb/services with headers only.
			var servicesRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/services", Method.GET);
			servicesRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			servicesRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			servicesRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			servicesRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(servicesRequest);
		}

        public async Task<IRestResponse> GetPanelConfigAsync(string accessToken)
        {
			var panelConfigRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/config", Method.GET);
			panelConfigRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			panelConfigRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			panelConfigRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			panelConfigRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

			return await _helper.ExecuteTaskAsync(panelConfigRequest);
		}

		public async Task<IRestResponse> GetPanelLogsAsync(string accessToken, int startIndex, int count, string filter, string locale = "en")
		{
			// The query is built by String.Format: startIndex 0, count 50 and filter "alarm" give
			// domoweb/panel/logs?startIndex=0&lines=50&filter=alarm. Filter is inserted as given,
			// so any escaping it needs must already be done.
			var getPanelLogsRequest = _restSharpOAuthSingletonBase.Factory.Create(
				String.Format("domoweb/panel/logs?startIndex={0}&lines={1}&filter={2}", startIndex, count, filter), Method.GET);

			getPanelLogsRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			getPanelLogsRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			getPanelLogsRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			getPanelLogsRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
			// The locale travels as a request header named locale, not as a query parameter.
			getPanelLogsRequest.AddHeader(new KeyValuePair<string, string>("locale", locale));

			return await _helper.ExecuteTaskAsync(getPanelLogsRequest);
		}

		public async Task<IRestResponse> GetPanelLogsTypesAsync(string accessToken)
		{
			var getPanelLogsTypesRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/logs/types", Method.GET);
			getPanelLogsTypesRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			getPanelLogsTypesRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			getPanelLogsTypesRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			getPanelLogsTypesRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

			return await _helper.ExecuteTaskAsync(getPanelLogsTypesRequest);
		}

		public async Task<IRestResponse> GetPanelCommandEventLogAsync(string accessToken)
		{
			// Issues a PUT to panel/commands/eventlog whose body is a KeyValue with empty key and
			// value.
			var deviceReEnrolRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/commands/eventlog", Method.PUT);
			deviceReEnrolRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			deviceReEnrolRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			deviceReEnrolRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			deviceReEnrolRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

			var content = new KeyValue()
			{
				key = "",
				value = ""
			};

			deviceReEnrolRequest.AddBody(content);

			return await _helper.ExecuteTaskAsync(deviceReEnrolRequest);
		}

		public async Task<IRestResponse> GetPanelCommandStatusAsync(string accessToken, string command, int id)
		{
			// Command and id become path segments: command "arm" with id 7 gives
			// domoweb/panel/commands/arm/7/status?isBusy=true. Neither value is escaped here.
			var panelCommandStatusRequest = _restSharpOAuthSingletonBase.Factory.Create(String.Format("domoweb/panel/commands/{0}/{1}/status?isBusy=true", command, id), Method.GET);
			panelCommandStatusRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			panelCommandStatusRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			panelCommandStatusRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			panelCommandStatusRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

			return await _helper.ExecuteTaskAsync(panelCommandStatusRequest);
		}

		public async Task<IRestResponse> PutPanelStatusAsync(string accessToken, KeyValue requestContent)
		{
			// The query is fixed at isBusy=true, and the caller's KeyValue is sent unchanged as
			// the body.
			var panelGetPanelStatusRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/commands/status?isBusy=true", Method.PUT);
			panelGetPanelStatusRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			panelGetPanelStatusRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			panelGetPanelStatusRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			panelGetPanelStatusRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
			panelGetPanelStatusRequest.AddBody(requestContent);

            return await _helper.ExecuteTaskAsync(panelGetPanelStatusRequest);
		}

		public async Task<IRestResponse> PutPanelCommandAsync(string accessToken, string command, bool isBusy)
		{ 
			// The command is concatenated into the path: "cancel" gives
			// domoweb/panel/commands/cancel?isBusy=true. The query text is fixed.
			var panelCancelPanelInstallRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/commands/" + command + "?isBusy=true", Method.PUT);
			panelCancelPanelInstallRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			panelCancelPanelInstallRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			panelCancelPanelInstallRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			panelCancelPanelInstallRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

			// Every command sent through this method carries the same KeyValue with both fields
			// empty.
			var content = new KeyValue()
			{
				key = "",
				value = ""
			};
			panelCancelPanelInstallRequest.AddBody(content);

			return await _helper.ExecuteTaskAsync(panelCancelPanelInstallRequest);
		}

		public async Task<IRestResponse> GetPanelDevicesAsync(string accessToken)
		{
			var panelDevicesRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/devices", Method.GET);
			panelDevicesRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			panelDevicesRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			panelDevicesRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			panelDevicesRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

			return await _helper.ExecuteTaskAsync(panelDevicesRequest);
		}

		public async Task<IRestResponse> GetTimeZoneAsync(string accessToken)
		{
			// A GET to domoweb/panel/timezone/status that carries no body.
			var getTimezoneRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/timezone/status", Method.GET);
			getTimezoneRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			getTimezoneRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			getTimezoneRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			getTimezoneRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

			return await _helper.ExecuteTaskAsync(getTimezoneRequest);
		}

		public async Task<IRestResponse> PutTimeZoneAsync(string accessToken, string timeZone)
		{
			var changeTimeZoneServiceRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/timezone", Method.PUT);
			changeTimeZoneServiceRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			changeTimeZoneServiceRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			changeTimeZoneServiceRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			changeTimeZoneServiceRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
			// The new zone is sent under the key "timezone"; the PUT itself goes to
			// domoweb/panel/timezone.
			KeyValue content = new KeyValue()
			{
				key = "timezone",
				value = timeZone
			};
			changeTimeZoneServiceRequest.AddBody(content);

			return await _helper.ExecuteTaskAsync(changeTimeZoneServiceRequest);
		}

		public async Task<IRestResponse> PutPanelExecuteServiceAsync(string accessToken, string service, string serial, List<KeyValue> keyValues)
		{
			// Both placeholders are filled below: serial "S1" with service "setLabel" gives
			// domoweb/devices/S1/services/setLabel.
			var executeServiceRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/devices/{serial}/services/{service}", Method.PUT);
			executeServiceRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			executeServiceRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			executeServiceRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			executeServiceRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
			executeServiceRequest.AddUrlSegment("serial", serial);
			executeServiceRequest.AddUrlSegment("service", service);

			// The body is chosen by an exact, case-sensitive match on the service name, and at
			// most one branch matches. Any other name sends the PUT with no body, and keyValues is
			// read only by setLabel and setPartition.
			if (service == "removePeripheral")
			{
				// For removePeripheral, the caller's list is not used; a single KeyValue with
				// empty key and value is wrapped under a keyValues member.
				executeServiceRequest.AddBody(new
				{
					keyValues = new List<KeyValue>()
					{
						new KeyValue()
						{
							key = "",
							value = ""
						}
					}
				});
			}

			if (service == "setLabel")
			{
				// Wraps the caller's list under a member named keyValues, taken from the variable
				// name. A null list still produces a body, with keyValues null.
				executeServiceRequest.AddBody(new { keyValues });
			}
            
			if (service == "setPartition")
			{
				// Same body shape as setLabel.
				executeServiceRequest.AddBody(new { keyValues });
			}

            return await _helper.ExecuteTaskAsync(executeServiceRequest);
		}

	}
}
