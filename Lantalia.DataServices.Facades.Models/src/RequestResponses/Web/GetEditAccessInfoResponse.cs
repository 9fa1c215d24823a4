/*
 * Returns a friend's locations, comments, name, email and whether they are registered.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetEditAccessInfoResponse : AuthorisationTokenBase
    {
        public List<LocationItemModel> Locations { get; set; }
        public string Comments { get; set; }
        public string Name { get; set; }
        public string EmailAddress { get; set; }
        public bool IsRegistered { get; set; }
    }
}
