/*
 * Queries Android's connectivity service for Wi-Fi and mobile network states and caches the
 * outcome in a static flag shared by every instance. IsNetworkConnected only reads that flag, so
 * UpdateConnectivityState must run first, and until it does the result is false.
 */
using SystemConsole = System.Console;
using Android.App;
using Android.Content;
using Android.Net;
using NetworkConnection.Interfaces;

namespace NetworkConnection.Droid
{
    public class NetworkConnectionDroid : INetworkConnectionCheck
    {
        Context _context;

        public NetworkConnectionDroid() : this(Application.Context)
        {
        }

        public NetworkConnectionDroid(Context ctx)
        {
            _context = ctx;
        }
        /// <summary>
        /// Static, so one update affects all instances; defaults to false.
        /// </summary>
        static bool _isConnected;

        public static bool IsConnected
        {
            get { return _isConnected; }
            set { _isConnected = value; }
        }

        public bool IsNetworkConnected()
        {
            return IsConnected;
        }

        public void UpdateConnectivityState()
        {
            // Stays false unless Wi-Fi or mobile reports Connected.
            bool isConnected = false;

            var connectivityManager = (ConnectivityManager)_context.GetSystemService(Context.ConnectivityService);
            // Wi-Fi, testa os dois wireles
            if ((connectivityManager != null && SafeGetNetworkInfoState(connectivityManager, ConnectivityType.Wifi) == NetworkInfo.State.Connected) ||
                (SafeGetNetworkInfoState(connectivityManager, ConnectivityType.Mobile) == NetworkInfo.State.Connected))
            {
                isConnected = true;
                SystemConsole.WriteLine("Device is connected to the network. Online mode is available.");
            }
            // Wifi ou 3G desligado, alerta para modo offline
            else if ((SafeGetNetworkInfoState(connectivityManager, ConnectivityType.Mobile) == NetworkInfo.State.Disconnected) ||
             SafeGetNetworkInfoState(connectivityManager, ConnectivityType.Wifi) == NetworkInfo.State.Disconnected)
            {
                isConnected = false;
                SystemConsole.WriteLine("Device is NOT connected to the network. Offline mode.");
            }

            // Reached in every case; for example, Wi-Fi Connecting and mobile Unknown match
            // neither branch, so the flag becomes false and nothing is logged.
            IsConnected =  isConnected;
          
        }

        /// <summary>
        /// Maps a null manager or null network info to Unknown, so callers can compare states
        /// without null checks.
        /// </summary>
        static NetworkInfo.State SafeGetNetworkInfoState(ConnectivityManager connMan, ConnectivityType connectivityType)
        {
            if (connMan == null)
                return NetworkInfo.State.Unknown;

            var info = connMan.GetNetworkInfo(connectivityType);

            return info == null ? NetworkInfo.State.Unknown : info.GetState();
        }
    }
}
