namespace RenleTec.WebApi.Models.EMEA.UserAccount.Enums
{
    /// <summary>
    /// Kind of a user notification; no caller reads a member, values pass through as numbers.
    /// </summary>
    public enum NotificationEventType
    {
    }
}
