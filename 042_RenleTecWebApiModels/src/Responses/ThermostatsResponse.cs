/*
 * Response holding thermostats as an array of strings, null until assigned.
 */
namespace RenleTec.WebApi.Models.Responses
{
    public class ThermostatsResponse
    {
        public string[] Thermostats { get; set; }
    }
}
