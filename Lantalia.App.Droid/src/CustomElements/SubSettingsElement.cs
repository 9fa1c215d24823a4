/*
 * Names a sub-settings element with an empty value and a caller-chosen layout.
 */
namespace Lantalia.App.Droid.CustomElements
{
    public class SubSettingsElement : BaseStringElement
    {
        public SubSettingsElement(string labelText, string layoutFileName) : base(labelText, string.Empty, layoutFileName) { }
    }
}
