/*
 * Holds an Int32 id and a flag telling whether a correct panel status was obtained.
 */
using System;

namespace Honeywell.DataServices.Tc.Facade.Models.EventLog.Response
{
    public class EventLogResponse
    {
        public Int32 id { get; set; }
        public Boolean GotCorrectPanelStatus { get; set; }
    }
}
