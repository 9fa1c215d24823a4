/*
 * Lists the user interface languages as numbered members. Each member is tagged through
 * EnumDisplayLanguage with a culture code such as "da-DK", the language's own name and a boolean
 * flag.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// The explicit values 0 to 8 fix each language's stored number, so reordering members or
    /// adding a new one with its own value leaves existing numbers unchanged.
    /// </summary>
    public enum SecurityUserLanguage
    {
        [EnumDisplayLanguage("da-DK", "Dansk", true)]
        Danish = 0,

        [EnumDisplayLanguage("de-DE", "Deutsch", true)]
        German = 1,

        [EnumDisplayLanguage("en-GB", "English", true)]
        English = 2,

        [EnumDisplayLanguage("es-ES", "Español", true)]
        Spanish = 3,

        [EnumDisplayLanguage("fr-FR", "Français", true)]
        French = 4,

        [EnumDisplayLanguage("it-IT", "Italiano", true)]
        Italian = 5,

        [EnumDisplayLanguage("lt-LT", "Lietuvių Kalba", true)]
        Lithuanian = 6,

        [EnumDisplayLanguage("nl-NL", "Nederlands", true)]
        Dutch = 7,

        [EnumDisplayLanguage("tr-TR", "Türkçe", true)]
        Turkish = 8,
    }
}
