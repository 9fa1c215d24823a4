/*
 * Pairs a numeric code with a message string, using lower-case property names.
 */
using System;

namespace Honeywell.DataServices.Tc.Facade.Models.Models
{
    public class CodeMessageModel
    {
        public Int32 code { get; set; }
        public string message { get; set; }
    }
}
