namespace RenleTec.WebApi.Models.Requests
{
    /// <summary>
    /// Device alert settings; every field is nullable so only the values sent are applied.
    /// </summary>
    public class AlertSettingsRequest
    {
        /// <summary>
        ///Alert is active.
        /// </summary>
        public bool? TempHigherThanActive { get; set; }

        /// <summary>
        /// Alert when temperature is higher than this.
        /// </summary>
        public decimal? TempHigherThan { get; set; }
         
        /// <summary>
        /// Alert must beactive for this lengthofminutes first.
        /// </summary>
        public int? TempHigherThanMinutes { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? TempLowerThanActive { get; set; }

        /// <summary>
        /// Alert when temperature is lower than this.
        /// </summary>
        public decimal? TempLowerThan { get; set; }

        /// <summary>
        /// Alert must beactive for this length of  minutes first.
        /// </summary>
        public int? TempLowerThanMinutes { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? HumidityHigherThanActive { get; set; }

        /// <summary>
        /// Alert when humidity is higher than this.
        /// </summary>
        public decimal? HumidityHigherThan { get; set; }
        
        /// <summary>
        /// Alert must beactive for this length of  minutes first.
        /// </summary>
        public int? HumidityHigherThanMinutes { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? HumidityLowerThanActive { get; set; }

        /// <summary>
        /// Alert when humidity is lower than this.
        /// </summary>
        public decimal? HumidityLowerThan { get; set; }

        /// <summary>
        /// Alert must beactive for this length of  minutes first.
        /// </summary>
        public int? HumidityLowerThanMinutes { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? FaultConditionExistsActive { get; set; }

        /// <summary>
        /// Alert must be active for this length of hours first.
        /// </summary>
        public int? FaultConditionExistsHours { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? NormalConditionsActive { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? CommunicationLostActive { get; set; }

        /// <summary>
        /// Alert must be active for this length of hours first.
        /// </summary>
        public int? CommunicationLostHours { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? ThermostatAlertActive { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? CommunicationFailureActive { get; set; }

        /// <summary>
        /// Alert must be active for this length of minutes first.
        /// </summary>
        public int? CommunicationFailureMinutes { get; set; }
    }
}
