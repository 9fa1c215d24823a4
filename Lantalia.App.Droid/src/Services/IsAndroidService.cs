/*
 * Android implementation of IIsAndroidService; it declares only an empty constructor.
 */
using Lantalia.App.Core.Services;

namespace Lantalia.App.Droid.Services
{
    public class IsAndroidService : IIsAndroidService
    {
        public IsAndroidService()
        {
        }
    }
}
