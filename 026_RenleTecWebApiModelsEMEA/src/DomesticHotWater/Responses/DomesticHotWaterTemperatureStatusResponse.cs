namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
	/// <summary>
	/// Hot water temperature and whether it is valid.
	/// </summary>
	public class DomesticHotWaterTemperatureStatusResponse
	{
		public DomesticHotWaterTemperatureStatusResponse() {}

		/// <summary>
		/// Gets the temperature.
		/// </summary>
		public decimal? Temperature { get; set; }

        /// <summary>
        /// Gets the is available state.
        /// </summary>
        /// <value>
        /// Is temperature available.
        /// </value>
        public bool IsAvailable { get; set; }

	}
}
