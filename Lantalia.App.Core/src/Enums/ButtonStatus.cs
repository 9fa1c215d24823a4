/*
 * Names which of the cancel and activate buttons apply: one, both or none.
 */
namespace Lantalia.App.Core.Enums
{
    public enum ButtonStatus
    {
        CancelOnly,
        ActivateOnly,
        Both,
        None
    }
}
