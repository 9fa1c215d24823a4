/*
 * Per-location threshold settings. Each temperature or humidity limit is paired with a flag that
 * says whether it is active. TemperatureUnits gives the units for the temperature values.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class AlertLocationSettingsResponse
	{
		public int LocationID { get; set; }

		public decimal TempHigherThan { get; set; }
		public bool TempHigherThanActive { get; set; }
		public decimal TempLowerThan { get; set; }
		public bool TempLowerThanActive { get; set; }
		public decimal HumidityHigherThan { get; set; }
		public bool HumidityHigherThanActive { get; set; }
		public decimal HumidityLowerThan { get; set; }
		public bool HumidityLowerThanActive { get; set; }

		public DisplayedUnits TemperatureUnits { get; set; }
	}
}
