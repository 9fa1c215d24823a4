/*
 * A gateway record holding a string id, MacId and Crc.
 */
namespace Lantalia.DataServices.Facades.Models.Models
{
    public class Gateway
    {
        public Gateway() { }

        public string Id { get; set; }

        public string MacId { get; set; }

        public string Crc { get; set; }
    }
}
