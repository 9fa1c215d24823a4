/*
 * Wraps a list of Language entries, the same shape as LanguageResponse.
 */
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Language.Response
{
    public class DropdownsResponse
    {
        public List<Language> Languages { get; set; }
    }
}
