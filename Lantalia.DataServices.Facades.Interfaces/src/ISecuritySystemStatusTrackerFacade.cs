namespace Lantalia.DataServices.Facades.Interfaces
{
    /// <summary>
    /// Tracks whether a security panel command is still in progress.
    /// </summary>
    public interface ISecuritySystemStatusTrackerFacade
    {
        bool IsPanelBusy();

        void PutSecurityCommand();

        void PollingReturned();
    }
}
