/*
 * Distinguishes no quick action, a permanent one and a set-until one.
 */
namespace Lantalia.App.Core.Enums
{
    public enum QuickActionState
    {
        NoQuickAction,
        PermQuickAction,
        SetUntilQuickAction
    }
}
