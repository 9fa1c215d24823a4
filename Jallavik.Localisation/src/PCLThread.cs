using System.Globalization;
using System.Threading;

namespace BackwardsCompatibilityPCL4
{
    /// <summary>
    /// Applies a language code to the calling thread's culture and UI culture.
    /// </summary>
    public class PCLThread
    {
        public void SetupThread(string langCode)
        {
            var culture = new CultureInfo(langCode);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
