namespace RenleTec.WebApi.Models.EMEA.UserAccount.Enums
{
    /// <summary>
    /// MarkAsRead is 0 and Dismiss 1; append new actions only.
    /// </summary>
    public enum NotificationActions
    {
        // Note: Do not to reorder, add new elements at the end of the enum list to preserve schema backward compatibility!!!
        MarkAsRead,
        Dismiss
    }
}
