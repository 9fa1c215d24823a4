namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// User info returned with a session; no caller reads its fields.
    /// </summary>
    public class UserAccountResponse
    {
    }
}
