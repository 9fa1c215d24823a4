/*
 * Deserializes JSON text into a requested type, throwing JsonSerializationException when the JSON
 * carries a property the target type lacks.
 */
using Newtonsoft.Json;

namespace Lantalia.App.Config
{
    public class ConfigDeserializer : IConfigDeserializer
    {
        public T DeserializeConfigData<T>(string serialisedConfigData)
        {
            var settings = new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Error };
            return JsonConvert.DeserializeObject<T>(serialisedConfigData, settings);
        }
    }
}
