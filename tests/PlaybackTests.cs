/*
 * Playback tests start an album song through App.Play and follow the player over time with
 * App.WaitFor, which polls the screen for up to ten seconds. They read AppDelegate state directly:
 * a new currentSpb shows a song was started again, a null one is treated as stopped, and npIndex
 * and currentPlayState give position and play state. Cached maps a queued song to its file through
 * CachePath, so tests can check what was downloaded.
 */
using System.IO;
using System.Linq;
using surftrip.Service;
using Xunit;

namespace zsubsonic.Tests
{
	public class PlaybackTests
	{
		static string Cached(string title)
		{
			// First takes the earliest queued song with that title, so duplicates resolve to it.
			return App.Ad.CachePath(App.Ad.songQueue.First(s => s.Title == title));
		}

		[Fact]
		public void ASongIsFetchedPlaysIsCachedAndTheNextFollowsAtItsEnd()
		{
			var screen = App.Play("Alpha Band", "First Light", "Morning");
			Assert.Contains("label: Morning", screen);
			screen = App.WaitFor(s => s.Contains("label: Noon"));
			Assert.Contains("1. Noon | Alpha Band [x]", screen);
			Assert.Contains("0. Morning | Alpha Band {#3c8c3c}", screen);
			// The cache file's length must equal the queue item's Size, showing the whole song was
			// kept.
			Assert.Equal(new FileInfo(Cached("Morning")).Length, App.Ad.songQueue[0].Size);
		}

		[Fact]
		public void AtTheEndOfTheQueueRepeatNoneStopsOneRepeatsAllStartsAgain()
		{
			var screen = App.Play("Alpha Band", "First Light", "Evening");
			int repeat = App.N(screen, "item: Repeat");
			screen = App.Do("tap " + repeat);
			Assert.Contains("item: Repeat: one", screen);
			// Taps go none, one, all, none: repeat one restarts Evening with a new currentSpb,
			// repeat all wraps to index 0, and after none playing row 2 ends with currentSpb null.
			var first = App.Ad.currentSpb;
			App.WaitFor(s => App.Ad.currentSpb != first && App.Ad.currentSpb != null);
			Assert.Equal("Evening", App.Ad.currentSong.Title);
			App.Do("tap " + repeat);
			screen = App.WaitFor(s => s.Contains("label: Morning"));
			Assert.Equal(0, App.Ad.npIndex);
			App.Do("tap " + repeat);
			App.Do("row " + App.N(screen, "table:") + " 2");
			screen = App.WaitFor(s => App.Ad.currentSpb == null);
			Assert.Equal("Evening", App.Ad.currentSong.Title);
			Assert.Contains("item: Play", screen);
		}

		[Fact]
		public void PreviousOnTheFirstSongStartsItAgainNextOnTheLastDoesNothing()
		{
			App.Play("Alpha Band", "Second Wind", "Breeze");
			var first = App.Ad.currentSpb;
			// Previous on the first song restarts it with a new player and toggle resumes it; next
			// on this album's only song keeps the same player.
			App.Do("remote previous");
			App.Do("remote toggle");
			Assert.Equal("Breeze", App.Ad.currentSong.Title);
			Assert.NotSame(first, App.Ad.currentSpb);
			var second = App.Ad.currentSpb;
			App.Do("remote next");
			Assert.Same(second, App.Ad.currentSpb);
		}

		[Fact]
		public void ACachedSongPlaysWithoutTheServer()
		{
			var screen = App.Play("Alpha Band", "Second Wind", "Breeze");
			App.WaitFor(s => App.Ad.currentSpb == null);
			Assert.True(File.Exists(Cached("Breeze")));
			// A service on port 9, where no server is expected, leaves only the cache to supply
			// the song.
			App.Ad.subsonicService = new SubsonicService("http://127.0.0.1:9", "test", "test");
			screen = App.Do("row " + App.N(screen, "table:") + " 0");
			Assert.NotNull(App.Ad.currentSpb);
			Assert.DoesNotContain("Connection Error", screen);
			screen = App.WaitFor(s => s.Contains("0:01 / 0:01"));
			Assert.Contains("label: Breeze", screen);
		}

		[Fact]
		public void PauseSeekShuffleRemoteToggleInterruptionAndHeadphones()
		{
			var screen = App.Play("Alpha Band", "First Light", "Noon");
			screen = App.Do("tap " + App.N(screen, "item: Pause"));
			Assert.Equal(AppDelegate.PlayState.Paused, App.Ad.currentPlayState);
			// Seeking to half while paused must not start playback.
			screen = App.Do("slide " + App.N(screen, "slider:") + " 0.5");
			Assert.Contains("0:00 / 0:01", screen);
			Assert.Equal(AppDelegate.PlayState.Paused, App.Ad.currentPlayState);
			screen = App.Do("tap " + App.N(screen, "item: Shuffle"));
			// After shuffle the playing song is expected at index 0.
			Assert.Contains("0. Noon | Alpha Band [x]", screen);
			App.Do("remote toggle");
			Assert.Equal(AppDelegate.PlayState.Playing, App.Ad.currentPlayState);
			App.Do("interrupt");
			Assert.Equal(AppDelegate.PlayState.Paused, App.Ad.currentPlayState);
			App.Do("resume");
			Assert.Equal(AppDelegate.PlayState.Playing, App.Ad.currentPlayState);
			App.Do("unplug");
			Assert.Equal(AppDelegate.PlayState.Paused, App.Ad.currentPlayState);
		}

		[Fact]
		public void WiFiQuickCacheFetchesTheNextSongsAhead()
		{
			// The extra argument adds WiFiQuickCache to the settings; after playing Morning and
			// pausing, Noon and Evening are expected in the cache ahead of play.
			App.Start(App.Settings(App.Server, "<WiFiQuickCache>true</WiFiQuickCache>"));
			var screen = App.OpenAlbum(App.Do("wait 0"), "Alpha Band", "First Light");
			screen = App.Do("row " + App.N(screen, "table:") + " 0");
			App.Do("tap " + App.N(screen, "item: Pause"));
			App.WaitFor(s => File.Exists(Cached("Evening")));
			Assert.True(File.Exists(Cached("Noon")));
		}
	}
}
