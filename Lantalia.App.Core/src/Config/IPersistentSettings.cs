/*
 * Declares saving settings and ensuring they are loaded, both without arguments or results.
 */
namespace Lantalia.App.Core.Config
{
    public interface IPersistentSettings
    {
        void Save();
        void EnsureLoaded();
    }
}
