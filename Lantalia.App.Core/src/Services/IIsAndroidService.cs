namespace Lantalia.App.Core.Services
{
    /// <summary>
    /// Marker registered by the Android front end; the core tells the platform by whether it
    /// resolves.
    /// </summary>
    public interface IIsAndroidService
    {
    }
}
