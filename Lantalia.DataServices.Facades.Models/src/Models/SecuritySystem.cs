/*
 * Holds a single flag that reports whether a security system is linked.
 */
namespace Lantalia.DataServices.Facades.Models.Models
{
    public class SecuritySystem
    {
        public bool IsLinked { get; set; }
    }
}
