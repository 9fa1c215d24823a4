/*
 * Pairs an Enabled value, held as a string rather than a bool, with a message.
 */
namespace Lantalia.DataServices.Facades.Models
{
    public class Status
    {
        public string Enabled { get; set; }

        public string Message { get; set; }
    }
}
