/*
 * Supplies integer request ids through a get-only NextId property.
 */
namespace Lantalia.App.Core.Services
{
    public interface IRequestIdService
    {
        int NextId { get; }
    }
}
