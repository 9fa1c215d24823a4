/*
 * One string key paired with one string value.
 */
namespace Obdalia.Api.Models.PanelInstall.Request
{
    public class KeyValue
    {
        public string key { get; set; }

        public string value { get; set; }
    }
}
