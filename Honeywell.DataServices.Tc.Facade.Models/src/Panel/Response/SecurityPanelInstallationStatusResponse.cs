/*
 * Reports panel installation progress as a status text and a set of independent booleans, plus the
 * same two device lists as SecurityDevicesResponse.
 */
using Honeywell.DataServices.Tc.Facade.Models.Panel.Model;
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Response
{
    public class SecurityPanelInstallationStatusResponse
    {
        public string PanelStatusText { get; set; }
        /// <summary>
        /// Each flag defaults to false and nothing here makes them exclusive, so callers must
        /// decide precedence, for example between IsBusy and IsTimedOut.
        /// </summary>
        public bool IsConnected { get; set; }
        public bool IsReadyForCommit { get; set; }
        public bool CommitSuccessful { get; set; }
        public bool IsCancelled { get; set; }
        public bool IsInstallationRequired { get; set; }

        public bool IsBusy { get; set; }
        public bool IsTimedOut { get; set; }

        public List<SecurityDevice> SensorsAndPeripheralDevices { get; set; }
        public List<SecurityDevice> KeyFobsAndRemoteControlDevices { get; set; }
    }
}
