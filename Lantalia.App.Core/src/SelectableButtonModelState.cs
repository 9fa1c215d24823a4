/*
 * Names the three states a selectable button can be in.
 */
namespace Lantalia.App.Core
{
    public enum SelectableButtonModelState
    {
        Disabled,
        Selected,
        Unselected
    }
}
