/*
 * A contact entry with an order number, names, email, phone and mobile, an integer genre, and
 * premise, acknowledgement and language codes.
 */
namespace Obdalia.Api.Models.Common
{
    public class Contact
    {
        public int order { get; set; } 

        public string email { get; set; } 

        public string mobile { get; set; } 

        public string firstName { get; set; } 

        public int genre { get; set; } 

        public string lastName { get; set; } 

        public string phone { get; set; } 

        public string premiseCode { get; set; } 

        public string ackCode { get; set; } 

        public string language { get; set; } 
    }
}
