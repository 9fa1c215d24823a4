using Newtonsoft.Json;

namespace Lantalia.DataServices.Facades.Interfaces
{
    /// <summary>
    /// Reads the JSON bodies of the cloud service's replies.
    /// </summary>
    public interface ISerialisationService
    {
        T DeserializeObject<T>(string json);
    }

    public class SerialisationService : ISerialisationService
    {
        public T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
