/*
 * Enumerates two location activity kinds: SetTempPoint is 0 and SetQuickMode is 1.
 */
namespace Lantalia.App.Core.Enums
{
    public enum LocationActivityType
    {
        SetTempPoint,
        SetQuickMode
    }
}
