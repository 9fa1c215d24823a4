/*
 * Internal, so it is usable only inside this assembly; it adds a device id to the CommTaskResponse
 * members.
 */
namespace RenleTec.WebApi.Models.Responses
{
    internal class RegistrationCommTaskResponse : CommTaskResponse
    {
        public int DeviceId { get; set; }
    }
}
