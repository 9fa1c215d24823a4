using System.IO;
using Android.App;
using Lantalia.App.Config;

namespace Lantalia.App.Droid.Services
{
    public class AppConfigurationFileAndroid : IAppConfigurationFile
    {
        /// @brief Reads the text from the specified file path.
        /// @param path The path of the file to read.
        /// @return The text content of the file.
        public string ReadAllText(string path)
        {
            // path is relative to the app's assets folder, not the file system. A missing asset
            // throws.
            using (var stream = Application.Context.Assets.Open(path))
            using (var sr = new StreamReader(stream))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
