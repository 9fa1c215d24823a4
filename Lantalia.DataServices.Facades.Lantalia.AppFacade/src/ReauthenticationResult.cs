/*
 * Lists the three outcomes of a reauthenticating call; ZoneFacade copies new tokens back only on
 * Reauthenticated.
 */
namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public enum ReauthenticationResult { Success, Reauthenticated, Failure }
}
