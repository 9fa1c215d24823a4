/*
 * Returns the name of a service as a single string.
 */
namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Response
{
    public class SecuritySetServiceResponse
    {
        public string ServiceName { get; set; }
    }
}
