// Stands in for Android.Net's ConnectivityManager, NetworkInfo and Uri. The network state is
// read from this machine: a working (non-loopback) interface counts as Wi-Fi; there is no
// mobile radio here, so the mobile network has no info.
using System.Linq;
using System.Net.NetworkInformation;

namespace Android.Net
{
    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public enum State
        {
            Connected,
            Connecting,
            Disconnected,
            Disconnecting,
            Suspended,
            Unknown
        }

        readonly State state;

        internal NetworkInfo(State state) => this.state = state;

        public State GetState() => state;

        public string TypeName => "WIFI";

        public string ExtraInfo => null;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        public const string ExtraNetworkInfo = "networkInfo";

        public NetworkInfo GetNetworkInfo(ConnectivityType networkType)
        {
            if (networkType != ConnectivityType.Wifi)
                return null;
            var up = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
                && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return new NetworkInfo(up ? NetworkInfo.State.Connected : NetworkInfo.State.Disconnected);
        }
    }

    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string text;

        Uri(string text) => this.text = text;

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromFile(Java.IO.File file) => new Uri(new System.Uri(file.AbsolutePath).AbsoluteUri);

        public override string ToString() => text;
    }
}
