/*
 * Carries one MelralixStatus value as the result of the facade's status query.
 */
using Melralix.Status.Facade.Models;

namespace Melralix.Status.Facade.Interfaces.Models
{
    public class GetMelralixStatusResponse
    {
        public MelralixStatus Status { get; set; }
    }
}
