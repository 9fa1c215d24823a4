/*
 * Carries the fields for a new boiler event: date, location id, description and action text, plus
 * EventType and EventStatus.
 */
using System;
using Lantalia.DataServices.Facades.Models.Enums.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class AddEventModel
    {
        public AddEventModel()
        {

        }

        /// <summary>
        /// Not nullable, so an unset Date reads as DateTime.MinValue.
        /// </summary>
        public DateTime Date { get; set; }

        public String LocationId { get; set; }

        public String Description { get; set; }

        public String Action { get; set; }

        public EventType Type { get; set; }

        public EventStatus Status { get; set; }
    }
}
