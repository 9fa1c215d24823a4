namespace RenleTec.WebApi.Models.EMEA.UserAccount.Enums
{
    /// <summary>
    /// Android is 0, so a default value reads as Android.
    /// </summary>
    public enum MobilePlatform
    {
        // Note: Do not to reorder, add new elements at the end of the enum list to preserve schema backward compatibility!!!
        Android = 0,
        Ios
    }
}
