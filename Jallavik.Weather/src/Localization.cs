/*
 * Looks up a localized wind-direction phrase in an embedded JSON table chosen by language code. If
 * no table exists for that language, it falls back to the English table.
 */
using Jallavik.Weather.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Jallavik.Weather
{
    public class Localization
    {
        public Localization() { }

        /// <summary>
        /// The code is upper-cased, so "sv" asks for WindSpeed_SV.json, and a null code throws
        /// before any lookup. The table is read and parsed again on every call. First throws when
        /// no entry's DataCode equals key.
        /// </summary>
        public static string GetLocalizedWindDirection(string languageCode, string key)
        { 
                string jsonString;
                Assembly assembly = typeof(Localization).GetTypeInfo().Assembly;
                String resourceName = "Jallavik.Weather.Weather.Resources.WindSpeed_"+languageCode.ToUpper()+".json";
                Stream resourceStream;
                // This open only tests whether the resource exists; the stream that is actually
                // read is opened again below.
                if ((resourceStream = assembly.GetManifestResourceStream(resourceName)) == null)
                {
                resourceName = "Jallavik.Weather.Weather.Resources.WindSpeed_EN.json";
                }
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    jsonString = reader.ReadToEnd();
                }

                List<WindDirection> windDirections = Newtonsoft.Json.JsonConvert.DeserializeObject<List<WindDirection>>(jsonString);

                return windDirections.Where(w => w.DataCode == key).Select(w => w.Text).First();
            
        }

        

    }
}
