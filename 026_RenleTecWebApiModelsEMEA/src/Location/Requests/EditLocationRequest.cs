using System;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RenleTec.WebApi.Models.EMEA.Location.Enums;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
	using LocationType = RenleTec.WebApi.Models.EMEA.Location.Enums.LocationType;

	/// <summary>
	/// Partial location edit; every value is nullable so unsent fields can be told apart.
	/// </summary>
	public class EditLocationRequest
	{
		public EditLocationRequest()
		{
		}

		/// <summary>
		/// Gets or sets the name of the location.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the street address.
		/// </summary>
		/// <value>
		/// The street address.
		/// </value>
		public string StreetAddress { get; set; }

		/// <summary>
		/// Gets or sets the city.
		/// </summary>
		/// <value>
		/// The city.
		/// </value>
		public string City { get; set; }

		/// <summary>
		/// Gets or sets the country.
		/// </summary>
		/// <value>
		/// The country.
		/// </value>
		public Country? Country { get; set; }

		/// <summary>
		/// Gets or sets the postcode.
		/// </summary>
		/// <value>
		/// The postcode.
		/// </value>
		public string Postcode { get; set; }

		/// <summary>
		/// Gets or sets the type of the address.
		/// </summary>
		/// <value>
		/// The type of the address.
		/// </value>
		public LocationType? LocationType { get; set; }

		/// <summary>
		/// Gets or sets the switch daylight save time change.
		/// </summary>
		/// <value>
		/// The switch daylight save time change.
		/// </value>
		public bool? UseDaylightSaveSwitching { get; set; }

		/// <summary>
		/// Gets or sets the time zone.
		/// </summary>
		/// <value>
		/// The time zone.
		/// </value>
		public Common.Enums.TimeZone? TimeZone { get; set; }
	}
}
