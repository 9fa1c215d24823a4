using System.Collections.Generic;
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    /// <summary>
    /// Request body for creating a contractor connection. Which fields may be set depends on the
    /// sender's role.
    /// </summary>
    public class ContractorConnectionRequest
    {
        public ContractorConnectionRequest()
        {
        }
        
        /// <summary>
        /// Available only to Managers. Indicate that Manager is creating ContractorConnection on behalf
        /// of Contractor which Id is specified in this property.
        /// Can not be used by Contractor. Can not be set if request is sent by Customer or Technician.
        /// </summary>
        public string ContractorId { get; set; }

        /// <summary>
        /// Available only to Installer and Managers (but not when ContractorId property is set to some value).
        /// Indicate that Installer or Manager is creating ContractorConnection to Locations with specified ids.
        /// Can not be set if request is sent by Contractor or Customer.
        /// </summary>
        public List<string> LocationIds { get; set; }
    }
}
