/*
 * One dropdown entry: a label paired with a value string.
 */
namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    public class IftttDropdownOption
    {
        public string label { get; set; }
        public string value { get; set; }
    }
}
