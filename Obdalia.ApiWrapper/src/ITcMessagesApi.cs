namespace Obdalia.ApiWrapper
{
    /// <summary>
    /// Handed to the security sign-in facade, which calls nothing on it.
    /// </summary>
    public interface ITcMessagesApi
    {
    }
}
