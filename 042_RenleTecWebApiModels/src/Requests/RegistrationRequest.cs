/*
 * Request body with a device's Mac and Crc strings and a user-defined device name.
 */
namespace RenleTec.WebApi.Models.Requests
{
    public class RegistrationRequest
    {
        public string Mac { get; set; }

        public string Crc { get; set; }

        public string UserDefinedDeviceName { get; set; }
    }
}
