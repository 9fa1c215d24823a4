/*
 * Authorised forecast request for one numeric location in a given language.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class WeatherForecastRequest : AuthorisationTokenBase
    {
        public int LocationId { get; set; }

        public string Language { get; set; }

        /// <summary>
        /// Defaults to five days when the caller does not set it.
        /// </summary>
        public int NumberOfDays { get; set; } = 5;
    }
}
