/*
 * Shows short toast messages, either plain or as a success.
 */
namespace Lantalia.App.Core.Services
{
    public interface IToast
    {
        void ShowToast(string msg);
        void ShowSuccessToast(string msg);
    }
}
