/*
 * LanguageList lists available languages, each with an id, locale, name key, an existence flag and
 * a numeric version. LanguageLocalisation lists Text entries, each a string key and value that
 * also embeds its whole Language object.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Obdalia.Api.Models.Language.Response
{
    public class LanguageList
    {
        public List<Language> Languages { get; set; }
    }

    public class Language
    {
        public int Id { get; set; }
        public bool Exists { get; set; }
        public string Locale { get; set; }
        public string NameKey { get; set; }
        public double Version { get; set; }
    }

    public class Text
    {
        public int Id { get; set; }

        public Language Language { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }
    }
    public class LanguageLocalisation
    {
        public List<Text>Texts { get; set; }
    }
}
