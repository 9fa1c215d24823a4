/*
 * Names the security screens (login, PIN, dashboard) and two temperature-setting presenter types.
 */
namespace Lantalia.App.Core.Enums
{
    public enum SecurityViewStatus
    {
        LoginView,
        PinView,
        Dashboard
    }
    public enum SetTemperatureViewModelPresenterType
    {
        SingleZone,
        RoomView
    }
}
