namespace Lantalia.App.Core.Enums
{
    public enum StringPickerType
    {
        /// <summary>
        /// This selects which list of values the string picker shows.
        /// </summary>
        NumberOfHours,
        Date,
        ZoneSettings,
        FanSettings,
        // How the picker is opened, by a button or by the text.
        ButtonInvoker,
        TextInvoker
    }
}
