namespace Lantalia.App.Core.Models
{
	/// <summary>
	/// City and country used to look up weather for a location.
	/// </summary>
	public class WeatherLocation
	{
		public WeatherLocation ()
		{
		}

		/// <summary>
		/// Gets or sets the location city.
		/// </summary>
		/// <value>The location city.</value>
		public string LocationCity { get; set; }

		/// <summary>
		/// Gets or sets the location country.
		/// </summary>
		/// <value>The location country.</value>
		public string LocationCountry{ get; set; }

	}
}
