namespace NetworkConnection.Interfaces
{
    /// <summary>
    /// Reports whether the device has a network connection.
    /// </summary>
    public interface INetworkConnectionCheck
    {
        bool IsNetworkConnected();
    }
}
