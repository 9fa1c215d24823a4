using System.Linq;
using System.Net.NetworkInformation;
using Android.App;
using NetworkConnection.Droid;
using Xunit;

namespace Tests.Android
{
	public class NetworkConnectionDroidTests
	{
		/// <summary>
		/// The offline banner rests on this: after an update, the check reports whether this
		/// machine (standing in for the phone's Wi-Fi) has a working network.
		/// </summary>
		[Fact]
		public void UpdateConnectivityStateFollowsTheMachinesNetwork()
		{
			var online = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
				&& n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
			var check = new NetworkConnectionDroid(new Application());
			NetworkConnectionDroid.IsConnected = !online;

			check.UpdateConnectivityState();

			Assert.Equal(online, check.IsNetworkConnected());
		}
	}
}
