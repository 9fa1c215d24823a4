/*
 * Messenger payload for a string picker choice: the chosen text, its index, and a StringPickerType
 * that tells which picker sent it.
 */
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Core.Messages
{
    public class StringPickerSelectionMadeMessage : MvxMessage
    {
        public StringPickerSelectionMadeMessage(object sender, string value, int index, StringPickerType type) : base(sender)
        {
            Value = value;
            Index = index;
            Type = type;
        }

        public string Value { get; set; }

        public int Index { get; set; }

        public StringPickerType Type { get; set; }
    }
}
