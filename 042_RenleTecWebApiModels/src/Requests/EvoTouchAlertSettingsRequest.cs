namespace RenleTec.WebApi.Models.Requests
{
    public class EvoTouchAlertSettingsRequest
    {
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
        public bool? GatewayCommunicationLostActive { get; set; }

        /// <summary>
        /// Alert must be active for this length of hours first.
        /// </summary>
        public int? GatewayCommunicationLostHours { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? EvoTouchCommunicationFailureActive { get; set; }

        /// <summary>
        /// Alert must be active for this length of hours first.
        /// </summary>
        public int? EvoTouchCommunicationLostHours { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? CommTaskFailureActive { get; set; }

        /// <summary>
        /// Alert must be active for this length of minutes first.
        /// </summary>
        public int? CommTaskFailureMinutes { get; set; }
    }
}
