/*
 * Request body naming one device by id and whether access to it is confirmed.
 */
namespace RenleTec.WebApi.Models.Requests
{
    public class AccessControlListItemRequest
    {
        public int DeviceId { get; set; }

        public bool AccessConfirmed { get; set; }
    }
}
