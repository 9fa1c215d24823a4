/*
 * Holds one shared IAlert, created on the first read of Current and backed by AlertImplementation.
 */
using System;
using Jallavik.Plugin.Alert.Abstractions;
namespace Jallavik.Plugin.Alert
{
    /// <summary>
    /// Cross platform Alert implemenations
    /// </summary>
    public static class CrossAlert
    {
        /// <summary>
        /// With PublicationOnly, several threads may run CreateAlert at the same time on first
        /// access; the first result stored is the one every caller then receives.
        /// </summary>
        static Lazy<IAlert> implementation = new Lazy<IAlert>(() => CreateAlert(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Gets the current platform implementation.
        /// </summary>
        public static IAlert Current
        {
            get
            {
                var ret = implementation.Value;
                // A null implementation is not handed back; it is turned into a
                // NotImplementedException.
                if (ret == null)
                {
                    throw NotImplementedInReferenceAssembly();
                }
                return ret;
            }
        }

        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly.  You should reference the NuGet package from your main application project in order to reference the platform-specific implementation.");
        }
        static IAlert CreateAlert()
        {
            return new AlertImplementation();
        }

    }
}
