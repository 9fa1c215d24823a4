// Stands in for Xamarin.Essentials' Connectivity and MainThread: network access is read from this
// machine's network interfaces; the main thread is the calling thread.
using System;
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

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access) => NetworkAccess = access;

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        static EventHandler<ConnectivityChangedEventArgs> changed;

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

        static void OnAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            changed?.Invoke(null, new ConnectivityChangedEventArgs(e.IsAvailable ? NetworkAccess.Internet : NetworkAccess.None));
        }
    }

    public static class MainThread
    {
        public static void BeginInvokeOnMainThread(Action action) => action();
    }
}
