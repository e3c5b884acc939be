/*
 * Network tests check the app's answer to an untrusted TLS certificate, an unreachable server and
 * a Wi-Fi change, each starting from a new documents folder. Certificate choices are checked on
 * screen and in acceptedCertificates.xml, which App.Restart reuses since it keeps the folder. The
 * down-server test brings port 4041 up by forwarding it to the local server with socat, and the
 * Wi-Fi test toggles reachability with the wifi command while counting
 * Reachability.ReachabilityChanged events.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace zsubsonic.Tests
{
	/// <summary>Needs the TLS front of server/start-tls.sh at https://127.0.0.1:4443.</summary>
	public class NetworkTests
	{
		[Fact]
		public void AnUntrustedCertificateIsRefusedUntilYesAndKeptAcrossStarts()
		{
			var screen = App.Start(App.Settings("https://127.0.0.1:4443"));
			Assert.Contains("alert: Certificate Alert", screen);
			Assert.DoesNotContain("Alpha Band", screen);
			screen = App.Do("alert 0");
			Assert.Contains("0. Alpha Band (i)", screen);
			// The acceptance is saved with its host, so the restart below starts without asking
			// again.
			Assert.Contains("<Host>127.0.0.1</Host>", File.ReadAllText(Path.Combine(App.Home, "acceptedCertificates.xml")));
			screen = App.Restart();
			Assert.DoesNotContain("alert:", screen);
			Assert.Contains("0. Alpha Band (i)", screen);
		}

		[Fact]
		public void NoKeepsRefusingAndAnotherHostsCertificateIsNotTaken()
		{
			var screen = App.Start(App.Settings("https://127.0.0.1:4443"));
			screen = App.Do("alert 1");
			Assert.DoesNotContain("Alpha Band", screen);
			screen = App.Do("tap " + App.N(screen, "item: Artists"));
			Assert.Contains("alert: Certificate Alert", screen);
			screen = App.Do("alert 0");
			Assert.Contains("0. Alpha Band (i)", screen);
			File.WriteAllText(Path.Combine(App.Home, "Settings.xml"), App.Settings("https://localhost:4443"));
			screen = App.Restart();
			Assert.Contains("alert: Certificate Alert", screen);
		}

		[Fact]
		public void ServerDownShowsConnectionErrorAndReconnectListsTheArtistsOnceItIsUp()
		{
			var screen = App.Start(App.Settings("http://127.0.0.1:4041"));
			Assert.Contains("alert: Connection Error", screen);
			Assert.Contains("[1] Reconnect", screen);
			// socat forwards 4041 to the running server on 4040, bringing the address up; Kill in
			// finally removes it even when an assertion fails.
			using (var front = Process.Start("socat", "TCP-LISTEN:4041,bind=127.0.0.1,reuseaddr,fork TCP:127.0.0.1:4040")) {
				try {
					// Gives socat time to start listening before Reconnect is tapped.
					System.Threading.Thread.Sleep(300);
					screen = App.Do("alert 1");
					Assert.Contains("0. Alpha Band (i)", screen);
				} finally {
					front.Kill();
				}
			}
		}

		[Fact]
		public void WiFiStateIsReadAndItsChangeRaisedAndTheOptionsMenuFollowsIt()
		{
			var screen = App.Start(App.Settings(App.Server));
			int changes = 0;
			EventHandler counted = delegate { changes++; };
			Reachability.ReachabilityChanged += counted;
			try {
				Assert.True(App.Ad.isWifiEnabled());
				screen = App.Do("tap " + App.N(screen, "item: Random"));
				screen = App.Do("tap " + App.N(screen, "button: Get"));
				int table = App.N(screen, "table:");
				// With Wi-Fi off, button 2 of a random-list row's alert queues nothing; after wifi
				// on the same steps queue one song, and each toggle raises exactly one change
				// event.
				App.Do("wifi off");
				Assert.False(App.Ad.isWifiEnabled());
				Assert.Equal(1, changes);
				App.Do("row " + table + " 0");
				App.Do("alert 2");
				Assert.Empty(App.Ad.songQueue);
				App.Do("back");
				App.Do("wifi on");
				App.Do("row " + table + " 0");
				App.Do("alert 2");
				Assert.Single(App.Ad.songQueue);
				Assert.Equal(2, changes);
			} finally {
				// Wi-Fi is turned back on and the counter unhooked even after a failure, as the
				// static event would otherwise keep it.
				App.Do("wifi on");
				Reachability.ReachabilityChanged -= counted;
			}
		}
	}
}
