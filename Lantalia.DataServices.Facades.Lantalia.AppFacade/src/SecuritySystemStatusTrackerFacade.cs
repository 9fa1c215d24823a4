/*
 * Tracks in one instance field whether a security panel command is in flight: PutSecurityCommand
 * sets it, PollingReturned clears it, and IsPanelBusy reads it.
 */
using Lantalia.DataServices.Facades.Interfaces;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public class SecuritySystemStatusTrackerFacade : ISecuritySystemStatusTrackerFacade
    {
        private bool _isSecurityPanelBusy;

        public bool IsSecurityPanelBusy
        {
            get => _isSecurityPanelBusy;
            set => _isSecurityPanelBusy = value;
        }

        public bool IsPanelBusy()
        {
            return IsSecurityPanelBusy;
        }

        /// <summary>
        /// Repeated calls leave the flag true; a single PollingReturned clears it.
        /// </summary>
        public void PutSecurityCommand()
        {
            IsSecurityPanelBusy = true;
        }

        public void PollingReturned()
        {
            IsSecurityPanelBusy = false;
        }
    }
}
