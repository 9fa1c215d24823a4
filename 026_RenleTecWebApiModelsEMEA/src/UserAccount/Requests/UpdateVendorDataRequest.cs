namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    /// <summary>
    /// Request body for storing one key and value pair, scoped by the vendor prefix.
    /// </summary>
    public class UpdateVendorDataRequest
    {
        public UpdateVendorDataRequest()
        {
        }
                
        /// <summary>
        /// Config key
        /// </summary>        
        public string Key { get; set; }

        /// <summary>
        /// Config value
        /// </summary>
       
        public string Value { get; set; }

        /// <summary>
        /// Name of vendor using this store.
        /// A vendor has a 3 letter string that is unique to their group
        /// </summary>        
        public string VendorPrefix { get; set; }
    }
}
