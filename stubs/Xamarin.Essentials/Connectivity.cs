// Stands in for Xamarin.Essentials' Connectivity and MainThread: network access is read from this
// machine's network interfaces; the main thread is the calling thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public enum ConnectionProfile
    {
        Unknown = 0,
        Bluetooth = 1,
        Cellular = 2,
        Ethernet = 3,
        WiFi = 4
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> connectionProfiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = connectionProfiles;
        }

        public NetworkAccess NetworkAccess { get; }

        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        static EventHandler<ConnectivityChangedEventArgs> changed;

        /// <summary>
        /// Only Internet or None is given here, from whether any interface is up;
        /// Xamarin.Essentials can also report Local or ConstrainedInternet.
        /// </summary>
        public static NetworkAccess NetworkAccess =>
            NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                if (changed == null)
                    NetworkChange.NetworkAvailabilityChanged += OnAvailabilityChanged;
                changed += value;
            }
            remove
            {
                changed -= value;
                if (changed == null)
                    NetworkChange.NetworkAvailabilityChanged -= OnAvailabilityChanged;
            }
        }

        /// <summary>The kinds of this machine's working network interfaces.</summary>
        public static IEnumerable<ConnectionProfile> ConnectionProfiles =>
            NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? ConnectionProfile.WiFi
                    : n.NetworkInterfaceType == NetworkInterfaceType.Ethernet ? ConnectionProfile.Ethernet : ConnectionProfile.Unknown)
                .Distinct()
                .ToList();

        static void OnAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            changed?.Invoke(null, new ConnectivityChangedEventArgs(e.IsAvailable ? NetworkAccess.Internet : NetworkAccess.None, ConnectionProfiles));
        }
    }

    public static class MainThread
    {
        /// <summary>
        /// Runs the action at once on the calling thread; Xamarin.Essentials queues it to the UI
        /// thread when called from another thread.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action) => action();
    }
}
