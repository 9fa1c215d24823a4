/*
 * Reads JSON embedded resources from this assembly into one flat dictionary keyed by
 * "location|key" and answers lookups from it. The constructor loads at once: for each resource
 * file name (only "localstrings"), the base file is read first and the language-specific file
 * second, so language values overwrite base ones. A missing key logs an error and returns the key
 * itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MvvmCross.Platform;
using Newtonsoft.Json;

namespace Jallavik.Localisation
{
    public class StringLoader : IStringLoader
    {
        /// <summary>
        /// Keys take the form "localstrings|Key"; a later load replaces earlier values for the same
        /// key.
        /// </summary>
        Dictionary<string, string> _entries = new Dictionary<string, string>();

        /// <summary>
        /// Takes its parameters in the reverse order from GetResourceFiles.
        /// </summary>
        public StringLoader(string langCode, string filepath)
        {
            this.GetResourceFiles(filepath,langCode);
        }

        public List<string> ResourceFiles {

            get { 
                List<string> loc = new List<string>();
                loc.Add("localstrings");
                return loc;        
            }           
        }


        /// <summary>
        /// Derives language codes from the names of embedded resources.
        /// "Jallavik.Localisation.Resources.de.localstrings.json" yields "de". The base file with
        /// no language part yields "", which is skipped.
        /// </summary>
        public List<string> GetSupportLanguageCodes()
        {
            Assembly executingAssembly = this.GetType().GetTypeInfo().Assembly;
            var languages = executingAssembly.GetManifestResourceNames();
            List<string> langCodes = new List<string>();
            foreach(var language in languages)
            {
                var firstReplace = language.Replace("Jallavik.Localisation.Resources", "");
                var secondReplace = firstReplace.Replace("localstrings.json", "");
                // Any other embedded resource name leaves a non-empty remainder and is added as
                // well.
                var langCode = secondReplace.Replace(".", "");

                if(!langCode.Equals(""))
                {
                    langCodes.Add(langCode);    
                }
            }

            langCodes.TrimExcess();

            return langCodes;
        }

        public void GetResourceFiles(string filepath, string langCode)
        {
            
            foreach (var  file in this.ResourceFiles)  {
                    Assembly executingAssembly = this.GetType().GetTypeInfo().Assembly;
                    //load all the resource
                    Stream stream = executingAssembly.GetManifestResourceStream(filepath + "." + file + ".json");
                    
                    if (stream != null)
                    {
                        // The base file is loaded first so that the language file read below can
                        // override it.
                        this.LoadStringsIntoMemory(stream, file, langCode);
                    }

                    
                    // Example: "de-DE" becomes "deDE" and then "de", giving the resource name
                    // filepath + ".de.localstrings.json". A code shorter than two characters makes
                    // Substring throw ArgumentOutOfRangeException.
                    string cutLangCode = langCode.Replace("-", "");
                    cutLangCode = cutLangCode.Substring(0, 2);
                    Stream cutStream = executingAssembly.GetManifestResourceStream(filepath + "." + cutLangCode + "." + file + ".json");

                    if(cutStream != null)
                    {
                        // Loaded after the base file, so its values win for any key found in both.
                        this.LoadStringsIntoMemory(cutStream, file, langCode);
                    }
            }

        }

        public void LoadStringsIntoMemory(Stream resource, string location, string langCode)
        {
            try
            {
                StreamReader reader = new StreamReader(resource);
                var contents = reader.ReadToEnd();
                // Expects a flat JSON object of string values; any read or parse failure is logged
                // through Mvx.Error and swallowed, leaving earlier entries in place.
                var resourceStrings = JsonConvert.DeserializeObject<IDictionary<string, string>>(contents);
                foreach (var item in resourceStrings)
                {
                    _entries[location + "|" + item.Key] = item.Value;
                }
            }catch(Exception ex)
            {
                Mvx.Error("\r\n\r\n\r\n\r\nXXXXX \r\n\r\n Failed to parse localisation file : {0}, \r\nlang code {1},\r\n Exception {2} \r\n\r\nXXXXX\r\n\r\n\r\n\r\n", location, langCode, ex.Message);
            }
        }

        public string GetString(string location, string key)
        {
            try
            {
                string lKey = _entries[location + "|" + key];
                return lKey;
            }
            catch(KeyNotFoundException keyEx)
            {
                Mvx.Error("Localisation :: StringLoader - Key Not found: {0} Exception {1}", key, keyEx.Message);
                // Returning the key means missing text shows the raw key in the UI rather than
                // failing.
                return key;
            }
        }
    }
}
