using System.Text.RegularExpressions;
using Lantalia.App.Config;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Services
{
    public class RegexService : IRegexService
    {
        private static readonly Regex EmailRegex =
            new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.CultureInvariant);

        // The constant holds its pattern between literal double quotes, which are not part of it.
        private static readonly Regex IrelandPostCodeRegex =
            new Regex(AppConstants.IrelandPostcodeRegex.Trim('"'), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        public bool IsValidEmailAddress(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && EmailRegex.IsMatch(email);
        }

        /// <summary>
        /// Only Irish post codes have a known format; a post code for any other country passes.
        /// </summary>
        public bool IsValidPostCode(string postCode, string country)
        {
            if (country != Country.IE.ToString())
                return true;

            return !string.IsNullOrWhiteSpace(postCode) && IrelandPostCodeRegex.IsMatch(postCode.Trim());
        }
    }
}
