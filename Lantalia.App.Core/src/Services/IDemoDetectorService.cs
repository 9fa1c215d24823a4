/*
 * Reports through one method whether demo mode is active.
 */
using Jallavik.LocalDataStore;
using Lantalia.App.Core.Services.Config;

namespace Lantalia.App.Core.Services
{
    public interface IDemoDetectorService
    {
        bool IsDemoActive();
    }

    
}
