/*
 * Loads time zone data from a JSON file embedded in this assembly, through one lazily created
 * shared instance. The raw text is read again from the resource stream on every request for the
 * string, while the deserialized list is cached in a field after the first successful parse. Any
 * failure along the way is swallowed and comes back as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Utilities
{
        public class TimeZoneUtils
        {
            protected static TimeZoneUtils LocalInstance;

            private List<TimeZoneItemModel> timeZoneItems;

            private TimeZoneUtils()
            {
            }

            /// <summary>
            /// A null result is not cached, so each later access tries the load again.
            /// </summary>
            public List<TimeZoneItemModel> TimeZoneItemsList => timeZoneItems ?? (timeZoneItems = GetTimeZonesFromFile());

            public string TimeZoneItemsJsonString => GetTimeZonesJsonFromFile();

            private List<TimeZoneItemModel> GetTimeZonesFromFile()
            {
				if (timeZoneItems == null)
				{
					try
					{
						string json = GetTimeZonesJsonFromFile();
						var results = JsonConvert.DeserializeObject<List<TimeZoneItemModel>>(json);

						return results;
					}
					catch(Exception)
					{

					}
				}
				return null;
            }

            /// <summary>
            /// Any exception while opening or reading the resource, including when it cannot be
            /// found, is caught and returns null.
            /// </summary>
            private string GetTimeZonesJsonFromFile()
            {
				try
				{
					Stream stream = GetResourceFiles("timezones");
					StreamReader sr = new StreamReader(stream);
					string payloadContent = sr.ReadToEnd();
					sr.Dispose();
					return payloadContent;
				}
				catch (Exception)
				{

				}
				return null;

            }

            public Stream GetResourceFiles(string name)
            {
                // The resource name must match the assembly's Resources folder path, e.g.
                // "timezones" becomes Lantalia.DataServices.Utilities.Resources.timezones.json.
                Stream resource = typeof(TimeZoneUtils).GetTypeInfo().Assembly.GetManifestResourceStream($"Lantalia.DataServices.Utilities.Resources.{name}.json");
                if (resource != null)
                {
                    return resource;
                }
                return null;
            }

            /// <summary>
            /// The instance is created on first access, and the private constructor leaves this
            /// property as the only way to get one.
            /// </summary>
            public static TimeZoneUtils Instance => LocalInstance ?? (LocalInstance = new TimeZoneUtils());
        }
    }
