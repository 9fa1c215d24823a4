/*
 * Row in a contractor's list of customer locations, holding the customer's contact details and
 * postal address, location name, boiler type text, user id, gateway MAC and a BoilerStatus.
 */
using System;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Enums.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class ContractorLocationItemModel
    {
        public ContractorLocationItemModel()
        {
            
        }

        public String Id { get; set; }

        public String CustomerName { get; set; }

        public String EmailAddress { get; set; }

        public String StreetAddress { get; set; }

        public String City { get; set; }

        public String Country { get; set; }

        public String LocationName { get; set; }

        public String Postcode { get; set; }

        public String BoilerType { get; set; }

        public String UserId { get; set; }

        public String MacAddress { get; set; }

        /// <summary>
        /// Held as an enum, unlike BoilerType, which is already a string.
        /// </summary>
        public BoilerStatus Status { get; set; }
    }
}
