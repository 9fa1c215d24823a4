/*
 * Reports whether a modal is shown, as a nullable flag that may be null.
 */
namespace Lantalia.App.Core.Services
{
    public interface IModalDisplay
    {
        bool? IsModalShown { get;  }
    }
}
