/*
 * Describes a set of wire mappings, each a wire with its label, alongside several free-text string
 * fields.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Responses
{
    public class MappingResponse
    {
        public List<WireMapping> WireMappings { get; set; }

        public string Narrative { get; set; }
        public string Notation { get; set; }
        public string Context { get; set; }
        public string Description { get; set; }
        public string Guidance { get; set; }
        public string TieBreaker { get; set; }
        /// <summary>
        /// Holds the list of answer strings that go with the single TieBreaker string above.
        /// </summary>
        public List<string> TieBreakerAnswers { get; set; }
    }

    /// <summary>
    /// One wire name paired with its label.
    /// </summary>
    public class WireMapping
    {
        public string Wire { get; set; }

        public string Label { get; set; }
    }
}
