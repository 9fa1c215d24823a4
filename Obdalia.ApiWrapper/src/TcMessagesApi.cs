/*
 * Declares no members of its own beyond implementing ITcMessagesApi.
 */
namespace Obdalia.ApiWrapper
{
    public class TcMessagesApi : ITcMessagesApi
    {
    }
}
