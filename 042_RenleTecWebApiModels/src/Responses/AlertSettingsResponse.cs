/*
 * Per-device alert settings. Each condition has an active flag and, where named, a threshold or a
 * count in minutes or hours. The humidity settings and ThermostatAlertActive are nullable, unlike
 * the temperature ones. They can therefore be left unset while the temperature settings always
 * hold a value, false or 0 by default.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class AlertSettingsResponse
	{
		public int DeviceID { get; set; }
		public bool TempHigherThanActive { get; set; }
		public decimal TempHigherThan { get; set; }
		public int TempHigherThanMinutes { get; set; }
		public bool TempLowerThanActive { get; set; }
		public decimal TempLowerThan { get; set; }
		public int TempLowerThanMinutes { get; set; }
		public bool? HumidityHigherThanActive { get; set; }
		public decimal? HumidityHigherThan { get; set; }
		public int? HumidityHigherThanMinutes { get; set; }
		public bool? HumidityLowerThanActive { get; set; }
		public decimal? HumidityLowerThan { get; set; }
		public int? HumidityLowerThanMinutes { get; set; }

		public bool FaultConditionExistsActive { get; set; }
		public int FaultConditionExistsHours { get; set; }

		public bool NormalConditionsActive { get; set; }

		public bool CommunicationLostActive { get; set; }
		public int CommunicationLostHours { get; set; }

		public bool? ThermostatAlertActive { get; set; }

		public bool CommunicationFailureActive { get; set; }
		public int CommunicationFailureMinutes { get; set; }
	}
}
