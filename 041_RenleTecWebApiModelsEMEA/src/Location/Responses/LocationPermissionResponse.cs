/*
 * Links a user id to a location id and flags whether that user is the location's owner.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
    public class LocationPermissionResponse
    {
        public string UserId { get; set; }
        public string LocationId { get; set; }
        public bool IsLocationOwner { get; set; }
    }
}
