/*
 * Places log files in a "logs" folder under the app's private internal files directory.
 */
using System.IO;
using Android.App;
using Lantalia.App.Core.Helpers;

namespace Lantalia.App.Droid.Services
{
    public class AndroidLoggerServiceConfig : BaseLoggerServiceConfig
    {

        public override string LogFilesFolderPath => Path.Combine(Application.Context.FilesDir.AbsolutePath, "logs");
    }
}
