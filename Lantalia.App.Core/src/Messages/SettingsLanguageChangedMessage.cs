/*
 * Messenger message whose Language is assigned after construction and holds the enum's default
 * value if never set.
 */
using MvvmCross.Plugins.Messenger;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Messages
{
    public class SettingsLanguageChangedMessage : MvxMessage
    {
        public SettingsLanguageChangedMessage(object sender) : base(sender)
        {
        }
        
        public UserLanguage Language { get; set; }
    }
}
