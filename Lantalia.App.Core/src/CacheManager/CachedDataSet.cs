/*
 * Groups cached camera-recording entries by string key; the constructor starts an empty
 * dictionary, so a new set's dictionary is non-null.
 */
using System.Collections.Generic;

namespace Lantalia.App.Core.CacheManager
{
    class CachedDataSet
    {
        public Dictionary<string, CachedDataLocation> CachedDataLocations { get; set; }

        public CachedDataSet()
        {
            CachedDataLocations = new Dictionary<string, CachedDataLocation>();
        }
    }
}
