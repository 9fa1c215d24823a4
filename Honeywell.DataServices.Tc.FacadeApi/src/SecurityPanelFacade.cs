/*
 * Adapts two panel REST clients into result objects that carry a status and, on failure, an error
 * code. Each public method makes one client call and checks for a null response where it does. It
 * then maps HTTP 200 to success, reading the JSON body with Newtonsoft where content is needed.
 * 406 becomes SecurityPanelOffline, a few methods add codes of their own, and anything else,
 * including any thrown exception, becomes PanelFailedWithError. Device listings are split into
 * sensors/peripherals and key fobs/remote controls by the type that SecurityHelpers derives from
 * each device's ComNameKey. The facade keeps no state between calls beyond the two injected
 * clients, so the order of the install calls is up to the caller.
 */
using Honeywell.DataServices.Common.Facades;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models;
using Honeywell.DataServices.Tc.Facade.Models.General;
using Honeywell.DataServices.Tc.Facade.Models.Models;
using Honeywell.DataServices.Tc.Facade.Models.Panel.Enum;
using Honeywell.DataServices.Tc.Facade.Models.Panel.Model;
using Honeywell.DataServices.Tc.Facade.Models.Panel.Request;
using Honeywell.DataServices.Tc.Facade.Models.Panel.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obdalia.ApiWrapper;
using Obdalia.Api.Models.Panel.Response;
using Obdalia.Api.Models.PanelInstall.Request;
using Lantalia.DataServices.Facades.Interfaces;

namespace Honeywell.DataServices.Tc.FacadeApi
{
    /// <summary>
    /// Facade whose methods each wrap exactly one call on either the panel client or the
    /// panel-install client and translate its HTTP outcome into the shared ResponseData or
    /// ResponseBase shape.
    /// </summary>
    public class SecurityPanelFacade : FacadeBase, ISecurityPanelFacade
    {
        /// <summary>
        /// Client for runtime panel queries and actions: devices, logs, command event log and
        /// service execution.
        /// </summary>
        private readonly ITcPanelApi _tcPanelApi;
        /// <summary>
        /// Client for the installation workflow: start, init or continue, status polling, commit
        /// and cancel.
        /// </summary>
        private readonly ITcPanelInstallApi _tcPanelInstallApi;

        /// <summary>
        /// Stores both clients without checks; a null client only shows up when a method calls it,
        /// and that call sits inside a try, so it ends as PanelFailedWithError.
        /// </summary>
        public SecurityPanelFacade(ITcPanelApi tcPanelApi, ITcPanelInstallApi tcPanelInstallApi)
        {
            _tcPanelApi = tcPanelApi;
            _tcPanelInstallApi = tcPanelInstallApi;
        }

        /// <summary>
        /// Returns a new, empty SecurityPanel; locationId and both clients go unused here.
        /// </summary>
        public SecurityPanel GetSecurityPanel(string locationId)
        {
            return new SecurityPanel();
        }

        /// <summary>
        /// Reads the panel's device list and splits it into two buckets plus the SIM card device.
        /// </summary>
        public async Task<ResponseData<SecurityDevicesResponse>> GetSecurityDevices(SecurityDevicesRequest securityDevicesRequest)
        {
            // Declared outside the try so the null check and status checks below all work on the
            // same response.
            RestSharp.Shim.IRestResponse response = null;
            ResponseData<SecurityDevicesResponse> responsedata = new ResponseData<SecurityDevicesResponse>();

            try
            {
                response = await _tcPanelApi.GetPanelDevicesAsync(securityDevicesRequest.AccessToken);

                // A null response is treated like any unexpected failure rather than as "no
                // devices".
                if (response == null)
                {
                    return ReturnErrorResponseData(responsedata, ErrorCode.PanelFailedWithError);
                }

                // Only a 200 body is parsed; every other status is handled by the checks after
                // this block.
                if (response.StatusCode == 200)
                {
                    // Deserialization errors, or a null Devices list when Any() runs, throw and
                    // fall to the catch as PanelFailedWithError.
                    var panelDevices = JsonConvert.DeserializeObject<PanelDevices>(response.Content);
                    // A 200 with an empty list gives PanelNoDevices, the same code as a 404, not a
                    // success with empty buckets.
                    if (panelDevices != null && panelDevices.Devices.Any())
                    {
                        var sensorsAndPeripheralDevices = new List<SecurityDevice>();
                        var keyFobsAndRemoteControlDevices = new List<SecurityDevice>();

                        // Starts as an empty device so SimDevice in the response is not null even
                        // when the panel reports no SIM; with several SimCardV1 devices, the last
                        // one seen wins.
                        SecurityDevice simCardDevice = new SecurityDevice();

                        foreach (var device in panelDevices.Devices)
                        {
                            // All later decisions (label fallback, editability, bucket) depend on
                            // this mapped type.
                            var deviceType = SecurityHelpers.GetDeviceTypeFromComNameKey(device.ComNameKey);
                            // Label comes from the first "label" attribute, even when its value is
                            // empty; without that attribute a PowerPack gets "Power Pack" and
                            // anything else "No label". Example: a PowerPack with no label
                            // attribute yields "Power Pack"; a Sensor with label "Hall" yields
                            // "Hall".
                            var deviceFormatedFrendlyName = device.Attributes.Any(x => x.Name == "label") ? device.Attributes.First(x => x.Name == "label").Value : deviceType == SecurityDeviceType.PowerPack ? "Power Pack" : "No label";

                            // IsLabelEditable is false for exactly five types: Panel, Siren,
                            // SimCardV1, BasicSiren and PowerPack. SerialNumber falls back to an
                            // empty string when there is no "serial" attribute. Attributes are
                            // copied into new SecurityDeviceAttribute objects.
                            var dev = new SecurityDevice
                            {
                                Id = device.Id,
                                Type = deviceType,
                                Label = deviceFormatedFrendlyName,
                                SerialNumber = device.Attributes.Any(x => x.Name == "serial") ? device.Attributes.First(x => x.Name == "serial").Value : String.Empty,
                                RefTech = device.Reftech,
                                IsLabelEditable = deviceType != SecurityDeviceType.Panel && deviceType != SecurityDeviceType.Siren && deviceType != SecurityDeviceType.SimCardV1 && deviceType != SecurityDeviceType.BasicSiren && deviceType != SecurityDeviceType.PowerPack,
                                Attributes = device.Attributes.Select(x => new SecurityDeviceAttribute { Name = x.Name, Value = x.Value }).ToList(),
                                Comname = device.Comname
                            };

                            // Types with no case here, such as Panel, BasicSiren or PowerPack, are
                            // built but not added to any bucket, so they are missing from the
                            // response.
                            switch (deviceType)
                            {
                                case SecurityDeviceType.SimCardV1:
                                    simCardDevice = dev;
                                    break;
                                case SecurityDeviceType.Keypad:
                                case SecurityDeviceType.Sensor:
                                case SecurityDeviceType.Repeater:
                                case SecurityDeviceType.TemperatureSensor:
                                case SecurityDeviceType.DoorReedContact1:
                                case SecurityDeviceType.DoorReedContact2:
                                case SecurityDeviceType.DoorReedAuxContact:
                                case SecurityDeviceType.PanicAlarm:
                                case SecurityDeviceType.GlassbreakSensor:
                                case SecurityDeviceType.ExternalSiren:
                                case SecurityDeviceType.SirenStrobe:
                                case SecurityDeviceType.Siren:
                                case SecurityDeviceType.PeripheralSensor:
                                case SecurityDeviceType.FireSensor:
                                    sensorsAndPeripheralDevices.Add(dev);
                                    break;
                                case SecurityDeviceType.KeyFob:
                                case SecurityDeviceType.RemoteControl:
                                    keyFobsAndRemoteControlDevices.Add(dev);
                                    break;
                            }
                        }

                        // Both lists are returned even if one is empty, as long as the panel
                        // reported at least one device.
                        responsedata.Content = new SecurityDevicesResponse()
                        {
                            KeyFobsAndRemoteControlDevices = keyFobsAndRemoteControlDevices,
                            SensorsAndPeripheralDevices = sensorsAndPeripheralDevices,
                            SimDevice = simCardDevice
                        };
                        responsedata.Status = ResponseStatus.Success;
                        return responsedata;
                    }

                    // Reached when the body deserialized to null or held no devices.
                    return ReturnErrorResponseData(responsedata, ErrorCode.PanelNoDevices);

                }

                // A 404 is read as the panel having no devices, not as a failure.
                if (response.StatusCode == 404)
                {
                    return ReturnErrorResponseData(responsedata, ErrorCode.PanelNoDevices);
                }

                // 406 is the status this facade consistently maps to the panel being offline.
                if (response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responsedata, ErrorCode.SecurityPanelOffline);
                }

                // Any other status, such as 500 or 401, ends here.
                return ReturnErrorResponseData(responsedata, ErrorCode.PanelFailedWithError);
            }
            catch (Exception)
            {
                // The exception is not passed on here, unlike in the install and log methods
                // further down.
                return ReturnErrorResponseData(responsedata, ErrorCode.PanelFailedWithError);
            }
        }

        /// <summary>
        /// Either continues an installation or starts a fresh configuration with GSM and timezone
        /// settings. It reports success for exactly two result codes in the 200 body.
        /// </summary>
        public async Task<ResponseData<SecurityDevicesInitResponse>> InitialisePanel(InitialisePanelRequest request)
        {
            RestSharp.Shim.IRestResponse response = null;
            ResponseData<SecurityDevicesInitResponse> responsedata = new ResponseData<SecurityDevicesInitResponse>();

            try
            {
                // The continue call sends only the token, so the GSM and timezone fields of the
                // request are ignored on this path.
                if (request.IsContinue)
                {
                    response = await _tcPanelInstallApi.PutPanelConfigContinueAsync(request.AccessToken);
                }
                else
                {
                    // Normalises the phone number so the init call receives a value with a leading
                    // "+".
                    var gsmPhoneNumber = request.GsmPhoneNumber;
                    if (string.IsNullOrEmpty(request.GsmPhoneNumber))
                    {
                        // A null or empty number is replaced by a fixed all-zero string instead of
                        // being sent empty.
                        gsmPhoneNumber = "00000000000";
                    }
                    else if (!request.GsmPhoneNumber.StartsWith("+"))
                    {
                        // Example: "12345 " becomes "+12345". A value that already starts with "+"
                        // is passed through as is, without trimming.
                        gsmPhoneNumber = "+" + request.GsmPhoneNumber.Trim();
                    }

                    // Empty or null provider and timezone fall back to fixed defaults, so the init
                    // call gets non-empty values for both.
                    var gsmProvider = string.IsNullOrEmpty(request.GsmProvider) ? "Orange M2M" : request.GsmProvider;
                    var timezone = string.IsNullOrEmpty(request.TimeZone) ? "Europe/London" : request.TimeZone;
                    response = await _tcPanelInstallApi.PutPanelConfigInitAsync(request.AccessToken, gsmPhoneNumber, gsmProvider, timezone);
                }

                // Covers both branches above, since each one assigns response.
                if (response == null)
                {
                    return ReturnErrorResponseData(responsedata, ErrorCode.PanelFailedWithError);
                }

                // A 200 alone is not enough; the body's Code decides the outcome.
                if (response.StatusCode == 200)
                {
                    // A body that is not valid InitMessage JSON throws and ends in the catch.
                    var initReponse = JsonConvert.DeserializeObject<InitMessage>(response.Content);

                    if (initReponse != null)
                    {
                        // Code 1 is plain success with IsDuplicateGsmNumber false.
                        if (initReponse.Code == 1)
                        {
                            responsedata.Status = ResponseStatus.Success;
                            responsedata.Content = new SecurityDevicesInitResponse()
                            {
                                IsDuplicateGsmNumber = false
                            };
                            return responsedata;
                        }

                        // Code 73 is still reported as Success, with IsDuplicateGsmNumber set true
                        // so the caller can react to the duplicate number.
                        if (initReponse.Code == 73)
                        {
                            responsedata.Status = ResponseStatus.Success;
                            responsedata.Content = new SecurityDevicesInitResponse()
                            {
                                IsDuplicateGsmNumber = true
                            };
                            return responsedata;
                        }
                    }
                }

                // A 200 whose code is neither 1 nor 73 skips this check and ends as
                // PanelFailedWithError below.
                if (response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responsedata, ErrorCode.SecurityPanelOffline);
                }

                return ReturnErrorResponseData(responsedata, ErrorCode.PanelFailedWithError);
            }
            catch (Exception)
            {
                return ReturnErrorResponseData(responsedata, ErrorCode.PanelFailedWithError);
            }
        }

        /// <summary>
        /// Polls installation status and folds the panel's typed messages into boolean flags, a
        /// list of newly found devices, and one joined status text.
        /// </summary>
        public async Task<ResponseData<SecurityPanelInstallationStatusResponse>> GetPanelConfigStatus(string accessToken)
        {
            RestSharp.Shim.IRestResponse response = null;
            ResponseData<SecurityPanelInstallationStatusResponse> responseData = new ResponseData<SecurityPanelInstallationStatusResponse>();
            try
            {
                // There is no null check on the response before StatusCode is read; any exception
                // raised from here on, including one from parsing, is caught below and returned
                // with the exception attached.
                response = await _tcPanelInstallApi.GetPanelConfigStatusAsync(accessToken);

                if (response.StatusCode == 200)
                {
                    // Status and Content are set before parsing, so every flag starts at its
                    // default and only matching messages turn flags on.
                    responseData.Status = ResponseStatus.Success;
                    responseData.Content = new SecurityPanelInstallationStatusResponse();
                    // A null messages list makes the first Any() call below throw, which lands in
                    // the catch.
                    PanelConfigStatusResponse apiResponse = JsonConvert.DeserializeObject<PanelConfigStatusResponse>(response.Content);
                    List<string> installationMessageList = new List<string>();

                    // Type 3 / subType 0 marks new equipment; only the first such message's
                    // devices are read.
                    if (apiResponse.messages.Any(x => x.type == 3 && x.subType == 0))
                    {
                        installationMessageList.Add("New equipment found.");
                        PanelConfigStatusMessage pm = apiResponse.messages.First(x => x.type == 3 && x.subType == 0);
                        // The lists are created only when devices are present; otherwise they keep
                        // whatever value the response type gives them.
                        if (pm.devices.device.Any())
                        {
                            responseData.Content.SensorsAndPeripheralDevices = new List<SecurityDevice>();
                            responseData.Content.KeyFobsAndRemoteControlDevices = new List<SecurityDevice>();

                            foreach (var device in pm.devices.device)
                            {
                                // Uses the lower-case field names of the install-status model,
                                // unlike the device model in GetSecurityDevices.
                                var deviceType = SecurityHelpers.GetDeviceTypeFromComNameKey(device.comNameKey);

                                // Label: a non-empty "label" value is used; an empty one falls
                                // back to comname; with no label attribute, PowerPack gets "Power
                                // Pack" and others get comname. Capabilities come from the
                                // services the device exposes: setLabel, removePeripheral and
                                // setPartition. IsPartial is true only when the attribute "zone"
                                // equals "1".
                                var dev = new SecurityDevice
                                {
                                    Id = device.id,
                                    Type = deviceType,
                                    Label = device.attributes.Any(x => x.name == "label") ? (device.attributes.First(x => x.name == "label").value != string.Empty ? device.attributes.First(x => x.name == "label").value : device.comname) : deviceType == SecurityDeviceType.PowerPack ? "Power Pack" : device.comname,
                                    SerialNumber = device.attributes.Any(x => x.name == "serial") ? device.attributes.First(x => x.name == "serial").value : String.Empty,
                                    RefTech = device.reftech,
                                    IsLabelEditable = device.services.Any(x => x.name == "setLabel"),
                                    IsRemovable = device.services.Any(x => x.name == "removePeripheral"),
                                    IsPartiable = device.services.Any(x => x.name == "setPartition"),
                                    IsPartial = device.attributes.Any(x => x.name == "zone" && x.value == "1")
                                };

                                // Same bucketing as GetSecurityDevices but without a SimCardV1
                                // case, so SIM devices are not returned here.
                                switch (deviceType)
                                {
                                    case SecurityDeviceType.Keypad:
                                    case SecurityDeviceType.Sensor:
                                    case SecurityDeviceType.Repeater:
                                    case SecurityDeviceType.TemperatureSensor:
                                    case SecurityDeviceType.DoorReedContact1:
                                    case SecurityDeviceType.DoorReedContact2:
                                    case SecurityDeviceType.DoorReedAuxContact:
                                    case SecurityDeviceType.PanicAlarm:
                                    case SecurityDeviceType.GlassbreakSensor:
                                    case SecurityDeviceType.ExternalSiren:
                                    case SecurityDeviceType.SirenStrobe:
                                    case SecurityDeviceType.Siren:
                                    case SecurityDeviceType.PeripheralSensor:
                                    case SecurityDeviceType.FireSensor:
                                        responseData.Content.SensorsAndPeripheralDevices.Add(dev);
                                        break;
                                    case SecurityDeviceType.KeyFob:
                                    case SecurityDeviceType.RemoteControl:
                                        responseData.Content.KeyFobsAndRemoteControlDevices.Add(dev);
                                        break;
                                }
                            }
                        }
                    }

                    // Each of the message checks below runs on its own, so one poll can set
                    // several flags. Texts are appended in the order of these checks, not in the
                    // order the messages arrive. IsCancelled can come from type 0/1 here or from
                    // type 1/4.
                    if (apiResponse.messages.Any(x => x.type == 0 && x.subType == 1))
                    {
                        installationMessageList.Add("Error, installation / configuration failed.");
                        responseData.Content.IsCancelled = true;
                    }

                    // Type 0 / subType 2 sets IsInstallationRequired.
                    if (apiResponse.messages.Any(x => x.type == 0 && x.subType == 2))
                    {
                        installationMessageList.Add("Error, panel is not installed.");
                        responseData.Content.IsInstallationRequired = true;
                    }

                    // Type 1 / subType 1 carries a script key; only the first such message is
                    // used.
                    if (apiResponse.messages.Any(x => x.type == 1 && x.subType == 1))
                    {
                        // Known keys add "Custom message: <key> -- <description>". Example:
                        // "scripts.commit" adds "Custom message: scripts.commit -- Committing".
                        // Unknown keys add nothing.
                        switch (apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message)
                        {
                            case "scripts.qi.start":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Installation process starting"));
                                break;
                            case "scripts.kcmode":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Keep Connect Mode"));
                                break;
                            case "scripts.qi.mode":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Quick Install Mode"));
                                break;
                            case "scripts.qi.poweronequip":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "You can now power on your sensors for registration. <br> Register your keypad first!"));
                                break;
                            case "scripts.qi.newp":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "New device incoming"));
                                break;
                            case "scripts.qi.newt":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "New badge incoming"));
                                break;
                            case "scripts.qi.kitfinal":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Finalization starting"));
                                break;
                            case "scripts.qi.finishok":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Finalization successful"));
                                break;
                            case "scripts.qi.kitabort":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Aborting installation"));
                                break;
                            case "scripts.commit":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Committing"));
                                break;
                            case "scripts.updatedb":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Updating database"));
                                break;
                            case "scripts.uploadsucredata":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Uploading Security Unit Data"));
                                break;
                            case "scripts.uploadperipheraldata":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Uploading Security Unit data"));
                                break;
                            case "scripts.uploaddfdata":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Uploading peripherals Data"));
                                break;
                            case "scripts.uploaddone":
                                installationMessageList.Add(string.Format("Custom message: {0} -- {1}", apiResponse.messages.First(x => x.type == 1 && x.subType == 1).message, "Uploading done"));
                                break;
                            default:
                                break;
                        }
                    }

                    // Type 1 / subType 2 sets IsConnected.
                    if (apiResponse.messages.Any(x => x.type == 1 && x.subType == 2))
                    {
                        installationMessageList.Add("Connected to panel.");
                        responseData.Content.IsConnected = true;
                    }

                    // Type 1 / subType 3 sets CommitSuccessful.
                    if (apiResponse.messages.Any(x => x.type == 1 && x.subType == 3))
                    {
                        installationMessageList.Add("Installation / configuration is complete.");
                        responseData.Content.CommitSuccessful = true;
                    }

                    if (apiResponse.messages.Any(x => x.type == 1 && x.subType == 4))
                    {
                        installationMessageList.Add("Installation / configuration is cancelled.");
                        responseData.Content.IsCancelled = true;
                    }

                    // Both type 2/1 and type 2/3 set IsReadyForCommit, and type 2/2 and 2/4 both
                    // set IsBusy, so the flag alone does not tell which of the two was seen.
                    if (apiResponse.messages.Any(x => x.type == 2 && x.subType == 1))
                    {
                        installationMessageList.Add("Ready to accept the configuration changes.");
                        responseData.Content.IsReadyForCommit = true;
                    }

                    if (apiResponse.messages.Any(x => x.type == 2 && x.subType == 2))
                    {
                        installationMessageList.Add("Service is busy processing configuration requests - cannot accept changes.");
                        responseData.Content.IsBusy = true;
                    }

                    if (apiResponse.messages.Any(x => x.type == 2 && x.subType == 3))
                    {
                        installationMessageList.Add("Server is ready to accept the configuration commit operation.");
                        responseData.Content.IsReadyForCommit = true;
                    }

                    if (apiResponse.messages.Any(x => x.type == 2 && x.subType == 4))
                    {
                        installationMessageList.Add("Server is busy processing configuration requests - cannot accept commit.");
                        responseData.Content.IsBusy = true;
                    }

                    // Type 0 / subType 3 sets IsTimedOut; it is checked last, so its text comes
                    // last.
                    if (apiResponse.messages.Any(x => x.type == 0 && x.subType == 3))
                    {
                        installationMessageList.Add("Error, panel connection timeout.");
                        responseData.Content.IsTimedOut = true;
                    }

                    // Texts are joined with single spaces. Example: messages 1/2 and 1/3 give
                    // "Connected to panel. Installation / configuration is complete." No matches
                    // give an empty string.
                    responseData.Content.PanelStatusText = (installationMessageList.Any()) ? string.Join(" ", installationMessageList) : string.Empty;
                    return responseData;
                }

                // Non-200 statuses skip all parsing, so Content stays null for these results.
                if (response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.SecurityPanelOffline);
                }

                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
            }
            catch (Exception e)
            {
                // Unlike the earlier methods, this passes the exception on to the error helper.
                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError, e);
            }
        }

        /// <summary>
        /// Passes paging, filter and locale straight to the client; the defaults give the first 20
        /// entries of the "all" filter in English.
        /// </summary>
        public async Task<ResponseData<SecurityPanelLogsResponse>> GetPanelLogsAsync(string accessToken, int startIndex = 0, int count = 20, string filter = "home.events.filter.all", string locale = "en")
        {
            ResponseData<SecurityPanelLogsResponse> responseData = new ResponseData<SecurityPanelLogsResponse>();

            try
            {
                RestSharp.Shim.IRestResponse response = await _tcPanelApi.GetPanelLogsAsync(accessToken, startIndex, count, filter, locale);

                switch (response.StatusCode)
                {
                    // The whole body is deserialized into PanelLogs and set as Logs; malformed
                    // JSON lands in the catch.
                    case 200:
                        responseData.Status = ResponseStatus.Success;
                        responseData.Content = new SecurityPanelLogsResponse() { Logs = JsonConvert.DeserializeObject<PanelLogs>(response.Content) };
                        return responseData;

                    case 406:
                        return ReturnErrorResponseData(responseData, ErrorCode.SecurityPanelOffline);

                    // No null check is made first, so a null response throws on StatusCode and is
                    // handled by the catch.
                    default:
                        return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
                }
            }
            catch (Exception e)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError, e);
            }
        }

        /// <summary>
        /// Calls the log-types endpoint and reports only whether it succeeded.
        /// </summary>
        public async Task<ResponseData<SecurityPanelLogsTypesResponse>> GetPanelLogsTypesAsync(string accessToken)
        {
            ResponseData<SecurityPanelLogsTypesResponse> responseData = new ResponseData<SecurityPanelLogsTypesResponse>();

            try
            {
                RestSharp.Shim.IRestResponse response = await _tcPanelApi.GetPanelLogsTypesAsync(accessToken);

                switch (response.StatusCode)
                {
                    // On 200 just the status is set; the body is not read, so Content stays as
                    // constructed.
                    case 200:
                        responseData.Status = ResponseStatus.Success;
                        return responseData;

                    case 406:
                        return ReturnErrorResponseData(responseData, ErrorCode.SecurityPanelOffline);

                    default:
                        return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
                }
            }
            catch (Exception e)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError, e);
            }
        }

        /// <summary>
        /// Reads the command event log call's body as string pairs and returns the value under
        /// "id".
        /// </summary>
        public async Task<ResponseData<string>> GetPanelCommandEventLogsAsync(string accessToken)
        {
            ResponseData<string> responseData = new ResponseData<string>();

            try
            {
                RestSharp.Shim.IRestResponse response = await _tcPanelApi.GetPanelCommandEventLogAsync(accessToken);

                switch (response.StatusCode)
                {
                    case 200:
                        var result = string.Empty;
                        // A body that cannot be read as flat string pairs, or a null one, throws
                        // and is caught below.
                        var content = JsonConvert.DeserializeObject<Dictionary<string, string>>(response.Content);
                        // A 200 body without an "id" key is reported as PanelFailedWithError, not
                        // success.
                        if (content.ContainsKey("id"))
                        {
                            result = content["id"];
                            responseData.Status = ResponseStatus.Success;
                            responseData.Content = result;
                            return responseData;
                        }
                        return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);

                    case 406:
                        return ReturnErrorResponseData(responseData, ErrorCode.SecurityPanelOffline);

                    default:
                        return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
                }
            }
            catch (Exception e)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError, e);
            }
        }

        /// <summary>
        /// Asks the install client to start configuration; the result has no content, only status
        /// or error code.
        /// </summary>
        public async Task<ResponseBase> StartPanelConfig(string accessToken)
        {
            RestSharp.Shim.IRestResponse response = null;
            ResponseBase responseData = new ResponseBase();

            try
            {
                response = await _tcPanelInstallApi.PutPanelConfigStartAsync(accessToken);

                if (response == null)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
                }

                if (response.StatusCode == 200)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }

                if (response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.SecurityPanelOffline);
                }

                // 503 is the only status mapped to PanelStartInstallReject, so the caller can tell
                // a rejected start from other failures.
                if (response.StatusCode == 503)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.PanelStartInstallReject);
                }

                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
            }
            catch (Exception e)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError, e);
            }
        }

        /// <summary>
        /// Cancels an in-progress configuration; apart from the 406 check, every non-200 outcome is
        /// reported the same way.
        /// </summary>
        public async Task<ResponseBase> CancelPanelConfig(string accessToken)
        {
            RestSharp.Shim.IRestResponse response = null;
            ResponseBase responseData = new ResponseBase();

            try
            {
                response = await _tcPanelInstallApi.PutPanelConfigCancelAsync(accessToken);

                if (response == null)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
                }

                if (response.StatusCode == 200)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }

                if (response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.SecurityPanelOffline);
                }

                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
            }
            catch (Exception e)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError, e);
            }
        }

        /// <summary>
        /// Executes a named panel service on the device with the given serial number, passing
        /// optional key/value parameters.
        /// </summary>
        public async Task<ResponseBase> ChangeDevice(ChangeDeviceRequest request)
        {
            RestSharp.Shim.IRestResponse response = null;
            ResponseBase responseData = new ResponseBase();

            try
            {
                // The request's pairs are copied into the client's KeyValue model; null KeyValues
                // becomes an empty list, so the client always receives a list.
                response = await _tcPanelApi.PutPanelExecuteServiceAsync(
                    request.AccessToken,
                    request.Service,
                    request.SerialNumber,
                    request.KeyValues != null ? request.KeyValues.Select(x => new global::Obdalia.Api.Models.PanelInstall.Request.KeyValue
                    {
                        key = x.key,
                        value = x.value
                    }).ToList() : new List<global::Obdalia.Api.Models.PanelInstall.Request.KeyValue>());

                if (response == null)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
                }

                if (response.StatusCode == 200)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }

                if (response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.SecurityPanelOffline);
                }

                // A 500 body is read for its error code; code 3 maps to SecurityRebootRequired,
                // while any other 500 or a null body falls through to PanelFailedWithError.
                if (response.StatusCode == 500)
                {
                    var msgErrore = JsonConvert.DeserializeObject<CodeMessageModel>(response.Content);
                    if (msgErrore != null && msgErrore.code == 3)
                    {
                        return ReturnErrorResponseData(responseData, ErrorCode.SecurityRebootRequired);
                    }
                }

                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
            }
            catch (Exception e)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError, e);
            }
        }

        /// <summary>
        /// Commits the pending configuration using the same status mapping as ChangeDevice.
        /// </summary>
        public async Task<ResponseBase> CommitConfig(string accessToken)
        {
            RestSharp.Shim.IRestResponse response = null;
            ResponseBase responseData = new ResponseBase();

            try
            {
                response = await _tcPanelInstallApi.PutPanelConfigCommitAsync(accessToken);

                if (response == null)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
                }

                if (response.StatusCode == 200)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }

                if (response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.SecurityPanelOffline);
                }

                // As in ChangeDevice, only a 500 whose body has code 3 becomes
                // SecurityRebootRequired; invalid JSON here throws into the catch.
                if (response.StatusCode == 500)
                {
                    var msgErrore = JsonConvert.DeserializeObject<CodeMessageModel>(response.Content);
                    if (msgErrore != null && msgErrore.code == 3)
                    {
                        return ReturnErrorResponseData(responseData, ErrorCode.SecurityRebootRequired);
                    }
                }

                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError);
            }
            catch (Exception e)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.PanelFailedWithError, e);
            }
        }
    }
}
