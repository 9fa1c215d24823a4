using System;

namespace RenleTec.WebApi.Models.Responses
{
    public class LantaliaEventResponse
    {
        /// <summary>
        /// Entry id.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Event type.
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// Event info.
        /// </summary>
        public virtual string Json { get; set; }

        /// <summary>
        /// Date of the event.
        /// </summary>
        public virtual DateTime Date { get; set; }
    }
}
