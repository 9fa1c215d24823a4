/*
 * Describes one boiler event with a start time, an optional end time, a type, a message and three
 * flags. The three string properties are recomputed from the stored values on every read.
 */
using System;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Enums.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class BoilerEventItemModel
    {
        public BoilerEventItemModel()
        {
        }

        public String Id { get; set; }

        public DateTime From { get; set; }

        public DateTime? To { get; set; }

        public EventType Type { get; set; }

        public String Message { get; set; }

        public Boolean IsDismissed { get; set; }

        public Boolean IsAlarmTrigger { get; set; }

        public Boolean HasEvidence { get; set; }

        public String FromDateString
        {
            // DateTime.ToString() with no format uses the current culture, so this text depends on
            // the thread's culture.
            get { return From.ToString(); }
        }

        public String ToDateString
        {
            // If To is null, Nullable.ToString() returns an empty string rather than throwing.
            get { return To.ToString(); }
        }

        public string TypeString
        {
            get { return EnumHelper.GetEnumDisplay(Type); }
        }
    }
}
