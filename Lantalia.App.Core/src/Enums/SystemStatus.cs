/*
 * Lists system arm states; NotArmed and Partial reuse the values of Disarmed and PartiallyArmed.
 */
namespace Lantalia.App.Core.Enums
{
    public enum SystemStatus
    {
        Unknown,
        Disarmed,
        Armed,
        PartiallyArmed,
        NotReady,
        // The front end's names.
        NotArmed = Disarmed,
        Partial = PartiallyArmed
    }
}
