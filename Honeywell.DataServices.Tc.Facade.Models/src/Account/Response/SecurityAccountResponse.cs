/*
 * Carries the signed-in security account's name, email and phone, its panel's SystemID, a Code,
 * and whether SMS is activated.
 */
namespace Honeywell.DataServices.Tc.Facade.Models.Account.Response
{
    /// <summary>
    /// Summary of the signed-in security account.
    /// </summary>
    public class SecurityAccountResponse
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
        public string SystemID { get; set; }
        public string Code { get; set; }
        public bool IsSmsActivated { get; set; }
    }
}
