/*
 * Names a sub-settings element with an empty value and the summary layout.
 */
namespace Lantalia.App.Droid.CustomElements
{
    public class SubSettingsSummaryElement : BaseStringElement
    {
        public SubSettingsSummaryElement(string labelText) : base(labelText, string.Empty, "SettingsSubElementWithSummary") { }
    }
}
