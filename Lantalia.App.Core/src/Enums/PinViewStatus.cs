/*
 * Names the three PIN screen modes: creating, confirming or entering a PIN.
 */
namespace Lantalia.App.Core.Enums
{
    public enum PinViewStatus
    {
        CreatePin,
        ConfirmPin,
        EnterPin
    }
}
