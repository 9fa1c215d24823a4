/*
 * Lists languages, each with an int Id, a Locale and a display Name; DropdownsResponse also holds
 * this Language class.
 */
namespace Honeywell.DataServices.Tc.Facade.Models.Language.Response
{
    using System.Collections.Generic;

    public class LanguageResponse
    {
        public List<Language> Languages { get; set; }
    }

    public class Language
    {
        public int Id { get; set; }
        public string Locale { get; set; }
        public string Name { get; set; }
    }
}
