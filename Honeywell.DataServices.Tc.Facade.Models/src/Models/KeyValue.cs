/*
 * A string key and value; a list of these can hold duplicate keys, unlike a dictionary.
 */
namespace Honeywell.DataServices.Tc.Facade.Models.Models
{
    public class KeyValue
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
