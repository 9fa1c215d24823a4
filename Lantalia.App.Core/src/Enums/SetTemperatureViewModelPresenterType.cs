namespace Enums
{
    /// <summary>
    /// Currently the SetTemperature control can set single zone (old instinctive) or on a RoomView.
    /// These two different contexts needed a custom presenter because most of the code stayed the same,
    /// so the only thing that changed during SetTemperature screen lifetime was:
    /// - first screen title
    /// - what servie call to do when SetTemperature command was triggered.
    /// </summary>
    public enum SetTemperatureViewModelPresenterType
    {
        /// <summary>
        /// The numeric values of both members are fixed, so any stored or passed integer keeps its
        /// meaning.
        /// </summary>
        SingleZone = 0,
        RoomView = 1
    }
}
