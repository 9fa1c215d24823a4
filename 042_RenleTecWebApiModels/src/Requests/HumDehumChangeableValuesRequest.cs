using RenleTec.WebApi.Models.Responses;

namespace RenleTec.WebApi.Models.Requests
{
    /// <summary>
    /// Null fields leave the current mode or setpoint unchanged.
    /// </summary>
    public class HumDehumChangeableValuesRequest
    {
        /// <summary>
        /// Current mode of hum/dehum device
        /// </summary>
        public HumDehumMode? Mode { get; set; }

        /// <summary>
        /// Humidity set point.
        /// </summary>
        public byte? Setpoint { get; set; }
    }
}
