namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    /// <summary>
    /// One stored vendor key and value pair that belongs to a user.
    /// </summary>
    public class VendorDataResponse
    {
        public VendorDataResponse()
        {
        }
                
        /// <summary>
        /// Id of the user.
        /// </summary>        
        public string UserId { get; set; }

        /// <summary>
        /// Name of vendor using this store.
        /// A vendor has a 3 letter string that is unique to their group
        /// </summary>

        public string VendorPrefix { get; set; }

        /// <summary>
        /// Config key
        /// </summary>

        public string Key { get; set; }

        /// <summary>
        /// Config value
        /// </summary>
        public string Value { get; set; }
    }
}
