using Honeywell.DataServices.Common.Facades.Models;

namespace Honeywell.DataServices.Tc.Facade.Models.Account.Request
{
    /// <summary>
    /// A new security account for a panel: the owner, the panel's SystemId and the installer.
    /// Title is the number of the owner's title; Mobile and Phone go after their dial codes.
    /// </summary>
    public class RegisterSecuritySystemRequest : AuthorisationTokenBase
    {
        public int Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Language { get; set; }
        public string MobileDialCode { get; set; }
        public string Mobile { get; set; }
        public string PhoneDialCode { get; set; }
        public string Phone { get; set; }
        public string PremiseNumber { get; set; }
        public string LocationId { get; set; }
        public string SystemId { get; set; }
        public string AcknowledgmentCode { get; set; }
        public string InstallerCompany { get; set; }
        public string InstallerEmail { get; set; }
        public string InstallerPhone { get; set; }
    }
}
