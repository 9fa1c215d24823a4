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
        Error
    }
}
