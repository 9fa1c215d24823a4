/*
 * Interface languages, each tagged with EnumDisplayLanguage: a culture code, the language's own
 * name and a boolean flag. Values are implicit from zero, running Danish through Swedish as 0 to
 * 19, with two aliases of English at the end.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum UserLanguage
    {
        /// <summary>
        /// Order matters because the numbers are implicit: inserting a member shifts every later
        /// value, so English is 2 only while it stays third.
        /// </summary>
        [EnumDisplayLanguage("da-DK", "Dansk", false)]
        Danish,
        [EnumDisplayLanguage("de-DE", "Deutsch", true)]
        German,
        [EnumDisplayLanguage("en-GB", "English", true)]
        English,
        [EnumDisplayLanguage("es-ES", "Español", true)]
        Spanish,
        [EnumDisplayLanguage("fr-FR", "Français", true)]
        French,
        [EnumDisplayLanguage("it-IT", "Italiano", true)]
        Italian,
        [EnumDisplayLanguage("lt-LT", "Lietuvių Kalba", false)]
        Lithuanian,
        [EnumDisplayLanguage("nl-NL", "Nederlands", true)]
        Dutch,
        [EnumDisplayLanguage("tr-TR", "Türkçe", true)]
        Turkish,
        [EnumDisplayLanguage("cs-CZ", "Czech", true)]
        Czech,
        [EnumDisplayLanguage("sk-SK", "Slovenský", true)]
        Slovak,
        [EnumDisplayLanguage("pl-PL", "Polskie", true)]
        Polish,
        [EnumDisplayLanguage("hu-HU", "Magyar", true)]
        Hungarian,
        [EnumDisplayLanguage("ro-RO", "Română", true)]
        Romanian,

        // Members the facades and the app use by these names.
        [EnumDisplayLanguage("fi-FI", "Suomi", false)]
        Finnish,
        [EnumDisplayLanguage("nb-NO", "Norsk", false)]
        Norwegian,
        [EnumDisplayLanguage("pt-PT", "Português", false)]
        Portuguese,
        [EnumDisplayLanguage("ru-RU", "Русский", false)]
        Russian,
        [EnumDisplayLanguage("zh-CN", "简体中文", false)]
        SimplifiedChinese,
        [EnumDisplayLanguage("sv-SE", "Svenska", false)]
        Swedish,
        /// <summary>
        /// EnGb and en_GB share English's value 2, so they parse to English, and Enum.GetName or
        /// ToString on 2 may return any of the three names.
        /// </summary>
        [EnumDisplayLanguage("en-GB", "English", true)]
        EnGb = English,
        [EnumDisplayLanguage("en-GB", "English", true)]
        en_GB = English
    }
}
