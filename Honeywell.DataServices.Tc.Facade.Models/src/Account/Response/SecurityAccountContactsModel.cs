/*
 * Describes a location's SOS alert setup: a location-wide flag for whether SOS notification is on,
 * and up to three contacts in fixed slots, each a SecurityAlertContactDetails. The outer model
 * extends AuthorisationTokenBase, so it carries that base's members alongside the location data.
 * Each contact also has its own IsContactActivated flag, separate from the location-wide one.
 */
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response;

namespace Honeywell.DataServices.Tc.Facade.Models.Account.Response
{
    public class SecurityAccountContactsModel : AuthorisationTokenBase
    {
        public string LocationId { get; set; }
        public bool IsSosNotificationActivated { get; set; }
        /// <summary>
        /// The contacts are three separate properties, not a list, so code that walks all of them
        /// must read MainContact, SecondContact and ThirdContact in turn, and any of them may be
        /// null.
        /// </summary>
        public SecurityAlertContactDetails MainContact { get; set; }
        public SecurityAlertContactDetails SecondContact { get; set; }
        public SecurityAlertContactDetails ThirdContact { get; set; }
    }

    public class SecurityAlertContactDetails
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Dial code and number are kept apart for both mobile and landline, so a full number has
        /// to be assembled from the pair.
        /// </summary>
        public string MobileDialCode { get; set; }
        public string MobileNumber { get; set; }
        public string LandlineDialCode { get; set; }
        public string LandlineNumber { get; set; }
        public string EmailAddress { get; set; }
        public string PremisesCode { get; set; }
        public string Language { get; set; }
        public string AcknowledgementCode { get; set; }
        public bool IsContactActivated { get; set; }
    }
}
