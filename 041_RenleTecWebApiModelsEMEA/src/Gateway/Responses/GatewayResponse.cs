/*
 * Basic gateway identity: id, MAC, CRC string and a WiFi flag.
 */
namespace RenleTec.WebApi.Models.EMEA.Gateway.Responses
{
    public class GatewayResponse
    {
        public string GatewayId { get; set; }
        public string Mac { get; set; }
        public string Crc { get; set; }
        public bool IsWiFi { get; set; }
    }
}
