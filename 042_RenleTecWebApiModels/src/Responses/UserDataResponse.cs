/*
 * Response holding one user data entry: user id, vendor prefix, key and value.
 */
namespace RenleTec.WebApi.Models.Responses
{
    public class UserDataResponse
    {
        public int UserID { get; set; }

        public string VendorPrefix { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
