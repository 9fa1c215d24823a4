/*
 * Enumerates five toolbar buttons, numbered from 0 for Weather through 4 for Comfort.
 */
namespace Lantalia.App.Core.Enums
{
    public enum ToolbarButtonType
    {
        Weather,
        ActiveAlerts,
        Settings,
        Security,
        Comfort
    }
}
