namespace Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response
{
    /// <summary>
    /// The codes of the security service's sign-in reply that the sign-in tells apart. No part
    /// holds the service's own numbers, so these are positional.
    /// </summary>
    public enum AuthenticationResponseCode
    {
        PanelIsInstalled,
        PanelIsNotInstalled,
        PanelIsNotVisible,
        NoInstallerProfileOrUserRole
    }
}
