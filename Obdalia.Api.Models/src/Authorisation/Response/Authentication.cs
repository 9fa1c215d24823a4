/*
 * Describes an authentication reply: a result code and message, a session token with two timeout
 * integers, the user's full name, id and locale, a disarm-code flag, a Profile of privilege names
 * and a Panel. Panel in turn nests the site holder's Account, its Firmware and a list of Feature
 * entries, so the whole reply is one object graph. Only Panel.Features carries a Newtonsoft.Json
 * name attribute; every other property uses its own name.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Obdalia.Api.Models.Authorisation.Response
{
    public class Authentication
    {
        public Profile Profile { get; set; }

        public string Message { get; set; }

        public int Code { get; set; }

        public string SessionToken { get; set; }

        public Panel Panel { get; set; }

        public int SessionTimeout { get; set; }

        public string FullName { get; set; }

        public string Locale { get; set; }

        public int UserID { get; set; }

        public int PanelActionTimeout { get; set; }

        public bool DisarmCodeReqd { get; set; }
    }

    public class Profile
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public List<string> Privileges { get; set; }
    }

    public class Account
    {
        public int Id { get; set; }

        /// <summary>
        /// Typed as object, so whatever value arrives is kept with no fixed shape and a reader must
        /// check its runtime type before using it.
        /// </summary>
        public object AccessDetail { get; set; }

        public string AckCode { get; set; }

        public string VoiceId { get; set; }

        public string Address { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string Address3 { get; set; }

        public string Address4 { get; set; }

        /// <summary>
        /// A long rather than a DateTime, so it holds a raw number and turning it into a date is
        /// left to the reader.
        /// </summary>
        public long AuthorizationDate { get; set; }

        public bool Authorized { get; set; }

        public string Code { get; set; }

        public string ContractNumber { get; set; }

        public string Country { get; set; }

        public string CustomerEmail { get; set; }

        public string CustomerNumber { get; set; }

        public string DisarmCode { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public int Genre { get; set; }

        public string IdentificationCode { get; set; }

        /// <summary>
        /// Nullable, so an absent intercom code or language stays null instead of becoming 0.
        /// </summary>
        public int? IntercomCode { get; set; }

        public int? Language { get; set; }

        public string LastName { get; set; }

        public string MaintenanceMode { get; set; }

        /// <summary>
        /// Nullable, so a missing start date stays null rather than defaulting to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? MaintenanceModeStartDate { get; set; }

        public int Park { get; set; }

        public string PhoneHome { get; set; }

        public string PhoneLabel { get; set; }

        public string PhoneMobile { get; set; }

        public string PostCode { get; set; }

        /// <summary>
        /// Untyped like AccessDetail; its content is kept in whatever form the deserializer builds.
        /// </summary>
        public object RemoteCode { get; set; }

        public string SimCardId { get; set; }

        public int State { get; set; }

        public string Town { get; set; }
    }

    public class Firmware
    {
        public int Id { get; set; }

        public int Family { get; set; }

        public string SmsKey { get; set; }

        public string Version { get; set; }
    }

    public class Feature
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    public class Panel
    {
        public int Id { get; set; }

        public int Park { get; set; }

        public string Code { get; set; }

        public string EngCode { get; set; }

        public bool Eligibility { get; set; }

        public string Flag { get; set; }

        public Account Account { get; set; }

        public Firmware Firmware { get; set; }

        /// <summary>
        /// Maps the singular JSON key "feature" onto this list, so a payload that used "features"
        /// would leave it null.
        /// </summary>
        [JsonProperty(PropertyName = "feature")]
        public List<Feature> Features { get; set; }
    }
}
