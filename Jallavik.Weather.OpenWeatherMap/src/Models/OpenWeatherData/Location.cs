namespace Jallavik.Weather.OpenWeatherMap.Models.OpenWeatherData.Location
{
    /// <summary>
    /// The reply of a search by place name: the service's id for the place and its name.
    /// </summary>
    public class RootObject
    {
        public long id { get; set; }
        public string name { get; set; }
    }
}
