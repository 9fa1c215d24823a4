/*
 * Six request settings, four integers and two strings, sent together to generate an identification
 * code.
 */
namespace Obdalia.Api.Models.Account.Request
{
    public class GenerateIdentificationCode
    {
        public int version { get; set; }

        public int type { get; set; }

        public int park { get; set; }

        public string code { get; set; }

        public string profile { get; set; }

        public int partition { get; set; }
    }
}
