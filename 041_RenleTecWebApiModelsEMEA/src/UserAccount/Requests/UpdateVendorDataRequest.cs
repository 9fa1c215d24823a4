/*
 * A key and value string pair scoped by a VendorPrefix string.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class UpdateVendorDataRequest
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public string VendorPrefix { get; set; }
    }
}
