namespace Lantalia.App.Core.Enums
{
    /// <summary>
    /// This chooses the buttons and the follow-up behaviour of a popup. OK is the default used by
    /// IAlert.
    /// </summary>
    public enum AlertPopupType
    {
        OK,
        OKCancelForgottenPassword,
        OKCancelSupportLink,
        OKCancelSettings,
        OKCancelConnection,
        OKLoginError,
        OKSessionError,
        OKCreateAccount,
        OKFailedAutoLogin,
        OKForegroundPersistent,
        OKSettingFailed,
        OKCancelSaveText,
        OKScheduleFailed,
        OKCancelScheduleEdit,
        OKEulaRejected,
        YesNoCancelVacationModeText,
        // Kinds the view models choose between by platform.
        AndroidOneButton,
        TouchView,
        Push,
        Toast,
        Retry,
        Warning,
        Error,
        // The front end's names: its one-button dialog on the main activity, and its text edit
        // dialog with save and cancel.
        AlertDialogMainActivity = AndroidOneButton,
        TextEdit = OKCancelSaveText
    }
}
