/*
 * Abstracts turning configuration text into an object of a requested type.
 */
namespace Lantalia.App.Config
{
    public interface IConfigDeserializer
    {
        T DeserializeConfigData<T>(string serialisedConfigData);
    }
}
