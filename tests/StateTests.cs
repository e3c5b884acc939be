/*
 * Checks what outlives a restart: the play queue and current song, the saveTempPlaylist setting
 * that decides whether TempPlaylist.xml is written, the rate prompt stored in RatingRequest.xml,
 * and Storage's key-named XML files. Tests drive the App helper's text commands and restart
 * between steps so state is reloaded from disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Melsarex.Utils;
using Xunit;

namespace zsubsonic.Tests
{
	public class StateTests
	{
		[Fact]
		public void QueueAndCurrentSongSurviveTerminateAndANewStart()
		{
			var screen = App.Play("Alpha Band", "First Light", "Noon");
			App.Do("tap " + App.N(screen, "item: Pause"));
			App.Do("terminate");
			screen = App.Do("tab 0");
			Assert.Equal("(app ended)", screen);
			App.Restart();
			screen = App.Do("tab 0");
			Assert.Contains("label: Noon", screen);
			Assert.Contains("0. Morning | Alpha Band", screen);
			Assert.Contains("1. Noon | Alpha Band [x]", screen);
			Assert.Contains("2. Evening | Alpha Band", screen);
			Assert.Equal(AppDelegate.PlayState.Paused, App.Ad.currentPlayState);
		}

		[Fact]
		public void WithSaveTempPlaylistOffTheQueueIsNotKept()
		{
			// Removing the saveTempPlaylist element leaves the option absent, and the test expects
			// no queue file and an empty queue afterwards.
			App.Start(App.Settings(App.Server).Replace("<saveTempPlaylist>true</saveTempPlaylist>", ""));
			var screen = App.OpenAlbum(App.Do("wait 0"), "Alpha Band", "First Light");
			screen = App.Do("row " + App.N(screen, "table:") + " 0");
			App.Do("background");
			Assert.False(File.Exists(Path.Combine(App.Home, "TempPlaylist.xml")));
			App.Restart();
			Assert.Empty(App.Ad.songQueue);
		}

		/// <summary>
		/// Writes RatingRequest.xml directly with the given answer and LastShown moved back by
		/// daysAgo, so the next start sees that much time as passed.
		/// </summary>
		static void SaveRatingRequest(WillYouRateResponse response, double daysAgo)
		{
			using (var writer = new StreamWriter(Path.Combine(App.Home, "RatingRequest.xml")))
				new XmlSerializer(typeof(RatingRequest)).Serialize(writer, new RatingRequest { WillYouRate = response, LastShown = DateTime.Now.AddDays(-daysAgo) });
		}

		[Fact]
		public void AStartPastTheIntervalAsksToRateAndNeverIsRemembered()
		{
			App.Prepare(App.Settings(App.Server));
			Assert.DoesNotContain("alert:", App.Restart());
			Assert.DoesNotContain("alert:", App.Restart());
			// Moving LastShown eight days back puts it past the interval, so the next start shows
			// the rate alert.
			SaveRatingRequest(WillYouRateResponse.Later, 8);
			var screen = App.Restart();
			Assert.Contains("alert: Rate zsubsonic", screen);
			// Button 2 is the Never answer; later starts show no prompt and the file records
			// Never.
			App.Do("alert 2");
			Assert.DoesNotContain("alert:", App.Restart());
			Assert.Contains("<WillYouRate>Never</WillYouRate>", File.ReadAllText(Path.Combine(App.Home, "RatingRequest.xml")));
		}

		[Fact]
		public void LaterWaitsAnotherIntervalAndYesOpensTheStorePage()
		{
			App.Prepare(App.Settings(App.Server));
			SaveRatingRequest(WillYouRateResponse.Later, 8);
			App.Restart();
			App.Do("alert 0");
			// After button 0 an immediate restart shows no prompt, even though 7.5 days back later
			// does.
			Assert.DoesNotContain("alert:", App.Restart());
			SaveRatingRequest(WillYouRateResponse.Later, 7.5);
			App.Restart();
			var screen = App.Do("alert 1");
			Assert.Contains("opened: itms-apps://", screen);
			Assert.DoesNotContain("alert:", App.Restart());
		}

		[Fact]
		public void StorageSetValueWritesKeyXmlAndANullKeyWritesNothing()
		{
			var folder = Path.Combine(Path.GetTempPath(), "zsubsonic-tests-storage-" + Guid.NewGuid().ToString("N"));
			var storage = new Storage(folder);
			storage.SetValue("queue", new[] { new NavItem("Song", "7", false) }.ToList());
			Assert.Contains("<Title>Song</Title>", File.ReadAllText(Path.Combine(folder, "queue.xml")));
			// A null key writes no file, so the folder still holds only queue.xml.
			storage.SetValue(null, new NavItem("Other"));
			Assert.Single(Directory.GetFiles(folder));
			Directory.Delete(folder, true);
		}
	}
}
