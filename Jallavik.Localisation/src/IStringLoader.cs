/*
 * Contract for reading JSON string resources into memory for a location and language, then looking
 * up a localised string by location and key.
 */
#pragma warning disable 1591

using System.IO;
using System.Collections.Generic;
using MvvmCross.Platform;

namespace Jallavik.Localisation
{
    public interface IStringLoader
    {
        List<string> ResourceFiles { get; }
        void GetResourceFiles(string filepath, string langCode);
        void LoadStringsIntoMemory(Stream resource, string location, string langCode);
        string GetString(string location, string key);

    }
}
