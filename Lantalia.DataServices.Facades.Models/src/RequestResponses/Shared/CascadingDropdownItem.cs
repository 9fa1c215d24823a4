/*
 * One dropdown option whose ParentValue ties it to an option in the level above.
 */
namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    public class CascadingDropdownItem
    {
        public string ParentValue { get; set; }
        public string Value { get; set; }
        public string Text { get; set; }
    }
}
