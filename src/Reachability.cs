using System;
using System.Net.Sockets;
using MonoTouch.Foundation;
using MonoTouch.SystemConfiguration;
using MonoTouch.UIKit;

// A class that creates an IP connection given a hostname or an IP address and notifies the user when 
// connections to it become available.
// Also checks for the state of the device's connection (e.g: wifi, 3G)

public static class Reachability {
	
	static NetworkReachability adHocWiFiNetworkReachability;

	
	static NetworkReachability defaultRouteReachability;
	internal static NetworkReachability remoteHostReachability;
	/// <summary>
	/// Stays null until a caller assigns a host name.
	/// </summary>
	public static string HostName = null;
	
	public static event EventHandler ReachabilityChanged;
	
	static void OnChange (NetworkReachabilityFlags flags)
	{
		if (ReachabilityChanged != null)
			ReachabilityChanged (null, EventArgs.Empty);
	}

	/// <summary>
	/// True when the device is on Wi-Fi (the link-local network is reachable directly).
	/// </summary>
	public static bool IsWiFiAvailable ()
	{
		if (adHocWiFiNetworkReachability == null) {
			adHocWiFiNetworkReachability = new NetworkReachability (new System.Net.IPAddress (new byte [] { 169, 254, 0, 0 }));
			adHocWiFiNetworkReachability.SetNotification (OnChange);
		}
		NetworkReachabilityFlags flags;
		return adHocWiFiNetworkReachability.TryGetFlags (out flags)
			&& (flags & NetworkReachabilityFlags.Reachable) != 0 && (flags & NetworkReachabilityFlags.IsDirect) != 0;
	}
}

/// <summary>
/// NotReachable comes first and so has the value zero, which makes a default NetworkStatus mean not
/// reachable.
/// </summary>
public enum NetworkStatus {
	NotReachable,
	ReachableViaCarrierDataNetwork,
	ReachableViaWiFiNetwork
}
