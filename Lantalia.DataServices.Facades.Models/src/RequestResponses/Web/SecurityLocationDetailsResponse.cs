/*
 * Security-side details for one location: a person's first and last name, an email, a phone
 * number, a code, the system id and whether SMS is activated.
 */
namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class SecurityLocationDetailsResponse
    {
        /// <summary>
        /// LANTALIA location Id
        /// </summary>
        public string LocationId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string EmailAddress { get; set; }

        public string Code { get; set; }

        public string SystemID { get; set; }

        public string PhoneNumber { get; set; }

        public bool IsSmsActivated { get; set; }
    }
}
