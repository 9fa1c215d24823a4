/*
 * Newtonsoft.Json implementation of RestSharp's ISerializer, which RequestFactory installs on
 * every request to turn AddBody objects into JSON text. Either constructor fixes ContentType to
 * application/json. The parameterless one builds a serializer that writes null and default-valued
 * members explicitly.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using RestSharp.Serializers;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;

namespace RestSharp.Full.Serializer
{
    public class RestSharpJsonNetSerializer : ISerializer
    {
        private readonly JsonSerializer _serializer;

        public RestSharpJsonNetSerializer()
        {
            ContentType = "application/json";

            // MissingMemberHandling only affects reading JSON, so for Serialize the settings that
            // matter are the two Include options: an object with a null Name and a zero Count
            // gives {"Name":null,"Count":0}.
            var serializer = new JsonSerializer
            {
                MissingMemberHandling = MissingMemberHandling.Ignore,
                NullValueHandling = NullValueHandling.Include,
                DefaultValueHandling = DefaultValueHandling.Include
            };

            _serializer = serializer;
        }

        /// <summary>
        /// Uses the caller's serializer and its settings unchanged.
        /// </summary>
        public RestSharpJsonNetSerializer(JsonSerializer serializer)
        {
            ContentType = "application/json";
            _serializer = serializer;
        }

        /// <summary>
        /// Serialize the object as JSON
        /// </summary>
        /// <param name="obj">Object to serialize</param>
        /// <returns>JSON as String</returns>
        public string Serialize(object obj)
        {
            using (var stringWriter = new StringWriter())
            {
                using (var jsonTextWriter = new JsonTextWriter(stringWriter))
                {
                    // Output is a single line with no indentation, and names and strings are
                    // double-quoted.
                    jsonTextWriter.Formatting = Formatting.None;
                    jsonTextWriter.QuoteChar = '"';
                    _serializer.Serialize(jsonTextWriter, obj);

                    var result = stringWriter.ToString();
                    return result;
                }
            }
        }
        /// <summary>
        /// Unused for JSON Serialization
        /// </summary>
        public string DateFormat { get; set; }
        /// <summary>
        /// Unused for JSON Serialization
        /// </summary>
        public string RootElement { get; set; }
        /// <summary>
        /// Unused for JSON Serialization
        /// </summary>
        public string Namespace { get; set; }
        /// <summary>
        /// Content type for serialized content
        /// </summary>
        public string ContentType { get; set; }
    }
}
