/*
 * A labelled group of dropdown options, with lowercase property names as declared.
 */
using System.Collections.Generic;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    public class IftttDropdownCategory
    {
        public string label { get; set; }
        public IEnumerable<IftttDropdownOption> values { get; set; }
    }
}
