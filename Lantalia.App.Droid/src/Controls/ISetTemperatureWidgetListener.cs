namespace Lantalia.App.Droid.Controls
{
    /// <summary>
    /// Told by SetTemperatureWidget when a touch begins and ends and the temperature changes.
    /// </summary>
    public interface ISetTemperatureWidgetListener
    {
        void BeganTouchOnWidget();
        void TemperatureChanged(double temperature);
        void EndedTouchOnWidget();
    }
}
