/*
 * Carries GSM phone number, GSM provider and time zone for panel initialisation, plus an
 * IsContinue flag that is false unless set.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;
using System;

namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Request
{
    public class InitialisePanelRequest: AuthorisationRequestBase
    {
        public string GsmPhoneNumber { get; set; }
        public string GsmProvider { get; set; }
        public string TimeZone { get; set; }
        public bool IsContinue { get; set; }
    }
}
