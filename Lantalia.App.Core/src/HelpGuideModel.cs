/*
 * Holds one help-guide page: its video file name and text.
 */
namespace Lantalia.App.Core
{
    public class HelpGuideModel
    {
        public string VideoFileName { get; set; }
        public string HelpText { get; set; }

    }
}
