/*
 * Response linking a user id to a location id, with a flag for whether that user owns it.
 */
namespace RenleTec.WebApi.Models.Responses
{
    public class LocationPermissionResponse
    {
        public int UserID { get; set; }

        public int LocationID { get; set; }
        
        public bool IsLocationOwner { get; set; }
    }
}
