/*
 * Lets a view model carry a settable flag for whether it is visible.
 */
namespace Lantalia.App.Core.ViewModels
{
    public interface IVisibleAwareViewModel
    {
        bool IsVisible { get; set; }
    }
}
