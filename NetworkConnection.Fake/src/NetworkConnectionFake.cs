/*
 * Stub network check whose answer never depends on the real network state.
 */
using NetworkConnection.Interfaces;

namespace NetworkConnection.Fake
{
    public class NetworkConnectionFake : INetworkConnectionCheck
    {
        public NetworkConnectionFake()
        {
        }

        public bool IsNetworkConnected()
        {
            // Constant result; no field or input is consulted.
            return true;
        }
    }
}
