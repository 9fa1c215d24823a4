/*
 * An id and display name, both strings, used as the entry type of the GSM provider and time-zone
 * lists.
 */
namespace Honeywell.DataServices.Tc.Facade.Models.Account.Response
{
    public class GenericIdName
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
