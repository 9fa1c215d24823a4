/*
 * A vendor data entry: the user id plus the vendor prefix, key and value strings.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    public class VendorDataResponse
    {
        public string UserId { get; set; }
        public string VendorPrefix { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
