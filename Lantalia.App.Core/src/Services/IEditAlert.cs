/*
 * Extends IAlert with an editable alert that can carry preset input text and an index string.
 */
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Core.Services
{
    public interface IEditAlert : IAlert
    {
        void ShowEditAlert(string localisedTitleKey, string localisedMsgKey, AlertPopupType type = AlertPopupType.OK, string inputText = "", string index = "");
    }
}
