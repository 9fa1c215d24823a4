/*
 * Event handling states, numbered implicitly: OK is 0, Pending 1 and Dismissed 2.
 */
namespace Lantalia.DataServices.Facades.Models.Enums.BoilerPortal
{
    public enum EventStatus
    {         
        OK,
        Pending,
        Dismissed
    }
}
