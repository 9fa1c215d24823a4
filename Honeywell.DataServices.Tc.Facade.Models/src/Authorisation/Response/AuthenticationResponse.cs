/*
 * Models a login result as a tree: AuthenticationResponse holds the outcome Code and Message,
 * session data, a Profile and a Panel, and the Panel in turn holds its Account, Firmware and
 * Features. The top class extends AuthorisationTokenBase yet also declares its own SessionToken.
 * Numeric and boolean members read 0 or false when never set, so a missing value cannot be told
 * apart from a real zero or false.
 */
using System.Collections.Generic;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response;

namespace Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response
{
    public class AuthenticationResponse : AuthorisationTokenBase 
    {
        public Profile Profile { get; set; }
        public string Message { get; set; }
        public int Code { get; set; }
        public string SessionToken { get; set; }
        public Panel Panel { get; set; }
        /// <summary>
        /// SessionTimeout and PanelActionTimeout are plain ints, with no unit stated in this code.
        /// </summary>
        public int SessionTimeout { get; set; }
        public string FullName { get; set; }
        public string Locale { get; set; }
        public int UserID { get; set; }
        public int PanelActionTimeout { get; set; }
        public bool DisarmCodeReqd { get; set; }
        public bool IsPanelInstalled { get; set; }
    }

    /// <summary>
    /// Customer account nested in Panel, holding identity, address, phone and code fields; Address
    /// and Address1 to Address4 are separate properties that nothing here combines.
    /// </summary>
    public class Account
    {
        public int Id { get; set; }
        /// <summary>
        /// AccessDetail and RemoteCode are typed object, so callers must check the runtime type
        /// before using them.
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
        /// AuthorizationDate is a long while MaintenanceModeStartDate is a nullable DateTime, so
        /// comparing the two needs an explicit conversion.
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
        /// IntercomCode and Language are nullable and can be null, unlike Genre, Park and State,
        /// which read 0 when unset.
        /// </summary>
        public int? IntercomCode { get; set; }
        public int? Language { get; set; }
        public string LastName { get; set; }
        public string MaintenanceMode { get; set; }
        public System.DateTime? MaintenanceModeStartDate { get; set; }
        public int Park { get; set; }
        public string PhoneHome { get; set; }
        public string PhoneLabel { get; set; }
        public string PhoneMobile { get; set; }
        public string PostCode { get; set; }
        public object RemoteCode { get; set; }
        public string SimCardId { get; set; }
        public int State { get; set; }
        public string Town { get; set; }
    }

    /// <summary>
    /// Firmware of a panel: a numeric id and family, a version string and an SmsKey.
    /// </summary>
    public class Firmware
    {
        public int Id { get; set; }
        public int Family { get; set; }
        public string SmsKey { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// One entry of Panel.Features: an id and a name.
    /// </summary>
    public class Feature
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Panel nested in the authentication response; Account, Firmware and Features may each be
    /// null, and its Park is a separate value from Account.Park that nothing here keeps equal.
    /// </summary>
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
        public List<Feature> Features { get; set; }
    }
}
