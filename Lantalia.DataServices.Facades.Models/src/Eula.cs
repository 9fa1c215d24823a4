/*
 * Holds the EULA version a user is required to accept and the versions already accepted, each with
 * its acceptance date as text.
 */
namespace Lantalia.DataServices.Facades.Models
{
    using System.Collections.Generic;

    public class Eula
    {
        public Eula()
        {

        }

        public int RequiredEulaVersion { get; set; }
        public List<AcceptedEula> AcceptedEulas { get; set; }
    }

    public class AcceptedEula
    {
        public AcceptedEula()
        {

        }

        public int EulaVersion { get; set; }
        public string AcceptanceDate { get; set; }
    }
}
