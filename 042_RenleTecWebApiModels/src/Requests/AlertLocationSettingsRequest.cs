using RenleTec.WebApi.Models.Responses;

namespace RenleTec.WebApi.Models.Requests
{
    /// <summary>
    /// Location alert thresholds; a null field is taken as no change requested.
    /// </summary>
    public class AlertLocationSettingsRequest
    {
        /// <summary>
        /// Alert when temperature is higher than this.
        /// </summary>
        public decimal? TempHigherThan { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? TempHigherThanActive { get; set; }

        /// <summary>
        /// Alert when temperature is lower than this.
        /// </summary>
        public decimal? TempLowerThan { get; set; }

        /// <summary>
        /// Alert is active.
        /// </summary>
        public bool? TempLowerThanActive { get; set; }

        /// <summary>
        ///Alert when humidity is higher than this.
        /// </summary>
        public decimal? HumidityHigherThan { get; set; }

        /// <summary>
        ///Alert is active.
        /// </summary>
        public bool? HumidityHigherThanActive { get; set; }

        /// <summary>
        ///Alert when humidity is lower than this.
        /// </summary>
        public decimal? HumidityLowerThan { get; set; }

        /// <summary>
        ///Alert is active.
        /// </summary>
        public bool? HumidityLowerThanActive { get; set; }

        /// <summary>
        /// Temperature Value units.
        /// </summary>
        public DisplayedUnits? TemperatureUnits { get; set; }
    }
}
