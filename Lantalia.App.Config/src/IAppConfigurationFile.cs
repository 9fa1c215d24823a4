/*
 * Abstracts reading a configuration file's whole text by path.
 */
namespace Lantalia.App.Config
{
    public interface IAppConfigurationFile
    {
        string ReadAllText(string path);
    }
}
