namespace RenleTec.WebApi.Models.Requests
{
    /// <summary>
    /// Key and VendorPrefix together pick the user data entry that is written.
    /// </summary>
    public class UpdateUserDataRequest
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public string VendorPrefix { get; set; }
    }
}
