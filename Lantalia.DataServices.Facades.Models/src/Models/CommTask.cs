/*
 * Identifies a CommTask by its string Id alone.
 */
namespace Lantalia.DataServices.Facades.Models.Models
{
    public class CommTask
    {
        public CommTask() { }

        public string Id { get; set; }
    }
}
