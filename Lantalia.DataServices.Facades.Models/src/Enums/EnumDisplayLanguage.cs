/*
 * Extends EnumDisplay with a locale's native value and an account flag; the locale string goes to
 * the base constructor and is also stored as Display.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
	public class EnumDisplayLanguage : EnumDisplay
	{
		public EnumDisplayLanguage(string localeString, string nativeValue, bool isAccount)
            : base(localeString)
		{
            Display = localeString;
            NativeValue = nativeValue;
            IsAccount = isAccount;
		}

        public string NativeValue { get; set; }

        public bool IsAccount { get; set; }
	}
}
