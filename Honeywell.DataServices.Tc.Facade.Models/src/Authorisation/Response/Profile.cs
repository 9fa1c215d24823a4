using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response
{
    /// <summary>
    /// The signed-in user's profile as the facade hands it on: the API's profile, copied field by
    /// field like Panel and Account.
    /// </summary>
    public class Profile
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<string> Privileges { get; set; }
    }
}
