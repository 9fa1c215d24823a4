/*
 * Registers a gateway by MAC id and a CRC string.
 */
namespace RenleTec.WebApi.Models.EMEA.Gateway.Requests
{
    public partial class RegisterGatewayRequest
    {
        public string MacId { get; set; }

        public string Crc { get; set; }
    }
}
