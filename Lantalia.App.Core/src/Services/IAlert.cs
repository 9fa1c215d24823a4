/*
 * Declares showing an alert from localisation keys, with OK as the default popup type.
 */
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Core.Services
{
    public interface IAlert
    {
        void ShowAlert(string localisedTitleKey, string localisedMsgKey, AlertPopupType type = AlertPopupType.OK);
    }
}
