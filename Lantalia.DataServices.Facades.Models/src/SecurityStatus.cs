/*
 * Three arming states with implicit values: Armed is 0, PartiallyArmed is 1 and Disarmed is 2.
 */
namespace Lantalia.DataServices.Facades.Models
{
    public enum SecurityStatus
    {
        Armed,
        PartiallyArmed,
        Disarmed
    }
}
