namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum WeatherDisplayedUnits
    {
        /// <summary>
        /// Fahrenheit is zero, so an unset value reads as Fahrenheit.
        /// </summary>
        Fahrenheit = 0,
        Celsius = 1,

        // Members the facades and the app use by these names.
        Metric = 2
    }
}
