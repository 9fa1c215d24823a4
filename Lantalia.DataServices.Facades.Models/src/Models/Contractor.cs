/*
 * Pairs a contractor's string identifier with its display name.
 */
namespace Lantalia.DataServices.Facades.Models.Models
{
    public class Contractor
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
