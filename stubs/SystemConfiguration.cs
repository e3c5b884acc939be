// Stands in for iOS: MonoTouch.SystemConfiguration. The device's network is one Wi-Fi link that the
// host's "wifi on|off" command switches; the carrier's data link is always there.
using System;
using System.Collections.Generic;
using System.Net;

namespace MonoTouch.SystemConfiguration
{
	[Flags]
	public enum NetworkReachabilityFlags
	{
		Reachable = 2,
		IsDirect = 131072,
		IsWWAN = 262144
	}

	public class NetworkReachability
	{
		public delegate void Notification(NetworkReachabilityFlags flags);

		static bool wifi = true;
		static readonly List<NetworkReachability> watched = new List<NetworkReachability>();
		readonly bool adHoc;
		Notification notification;

		public NetworkReachability(IPAddress address)
		{
			adHoc = address.ToString().StartsWith("169.254.");
		}

		public bool TryGetFlags(out NetworkReachabilityFlags flags)
		{
			if (wifi)
				flags = NetworkReachabilityFlags.Reachable | (adHoc ? NetworkReachabilityFlags.IsDirect : 0);
			else
				flags = adHoc ? 0 : NetworkReachabilityFlags.Reachable | NetworkReachabilityFlags.IsWWAN;
			// Always true here; on iOS it returns false when the flags cannot be read.
			return true;
		}

		public void SetNotification(Notification callback)
		{
			notification = callback;
			lock (watched)
				watched.Add(this);
		}

		internal static void ChangeWiFi(bool on)
		{
			if (wifi == on)
				return;
			wifi = on;
			NetworkReachability[] all;
			lock (watched)
				all = watched.ToArray();
			foreach (var r in all) {
				NetworkReachabilityFlags flags;
				r.TryGetFlags(out flags);
				r.notification(flags);
			}
		}
	}
}
