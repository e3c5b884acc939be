/*
 * Browse tests start the app against the local server and drive its screens with headless host
 * commands, checking both the returned screen text and AppDelegate state such as songQueue and
 * currentSong. Each step finds rows by text with App.Row and controls by text with App.N in the
 * screen the previous command returned. CreatePlaylist makes playlists on the server directly
 * through a WebClient, using the app's own subsonicService to build the request URL. Two tests
 * lower maxPlaylistLength to 25 by editing the settings XML before the start, to exercise the
 * queue cap.
 */
using System;
using System.Linq;
using System.Net;
using MonoTouch.UIKit;
using Xunit;

namespace zsubsonic.Tests
{
	public class BrowseTests
	{
		/// <summary>Saves a playlist of Ocean, entries times, on the server; returns its name made unique.</summary>
		static string CreatePlaylist(string name, int entries)
		{
			// A six-character suffix from a GUID keeps names distinct, so a run does not open a
			// playlist of the same name left by an earlier run.
			name += " " + Guid.NewGuid().ToString("N").Substring(0, 6);
			var song = App.Ad.subsonicService.GetNavItems("search.view?title=Ocean")[0];
			// Repeating one songId gives a playlist of that song listed entries times; for
			// example, entries 30 adds thirty &songId= pairs.
			var songs = string.Concat(Enumerable.Repeat("&songId=" + song.Id, entries));
			new WebClient().DownloadString(App.Ad.subsonicService.MakeUrl("createPlaylist.view?name=" + Uri.EscapeDataString(name) + songs));
			return name;
		}

		[Fact]
		public void ArtistAlbumSongPlaysAndNowPlayingListsTheAlbum()
		{
			var screen = App.OpenAlbum(App.Start(App.Settings(App.Server)), "Alpha Band", "First Light");
			Assert.Contains("screen: First Light", screen);
			// Row is found by title in the album's table, and N supplies that table's control
			// number for the row command.
			screen = App.Do("row " + App.N(screen, "table:") + " " + App.Row(screen, "Noon"));
			Assert.Contains("screen: Now Playing", screen);
			Assert.Contains("0. Morning | Alpha Band", screen);
			Assert.Contains("1. Noon | Alpha Band [x]", screen);
			Assert.Contains("2. Evening | Alpha Band", screen);
			Assert.Equal("Noon", App.Ad.currentSong.Title);
			// Polls until the progress reads 0:00 / 0:01, showing playback has begun; Pause then
			// shows in place of Play.
			screen = App.WaitFor(s => s.Contains("0:00 / 0:01"));
			Assert.Contains("item: Pause", screen);
		}

		[Fact]
		public void AccessoryPlayPutsTheItemFirstAndQueueAppendsItCancelDoesNothing()
		{
			// The start screen's table is addressed as control 2 directly, and the accessory
			// commands below use the same number.
			var screen = App.Do("row 2 " + App.Row(App.Start(App.Settings(App.Server)), "Alpha Band"));
			screen = App.Do("accessory 2 " + App.Row(screen, "Second Wind"));
			Assert.Contains("label: Second Wind", screen);
			Assert.Contains("[0] Play", screen);
			// Alert button 0 is Play: the queue becomes just the album's song Breeze, which
			// starts.
			App.Do("alert 0");
			Assert.Equal(new[] { "Breeze" }, App.Ad.songQueue.Select(s => s.Title));
			Assert.Equal("Breeze", App.Ad.currentSong.Title);
			App.Do("accessory 2 " + App.Row(screen, "First Light"));
			// Button 1 appends First Light's three songs behind Breeze without changing the
			// current song.
			App.Do("alert 1");
			Assert.Equal(new[] { "Breeze", "Morning", "Noon", "Evening" }, App.Ad.songQueue.Select(s => s.Title));
			Assert.Equal("Breeze", App.Ad.currentSong.Title);
			App.Do("accessory 2 0");
			// Button 2 on the row-0 alert dismisses it: the queue stays at four and no alert
			// remains on screen.
			screen = App.Do("alert 2");
			Assert.Equal(4, App.Ad.songQueue.Count);
			Assert.DoesNotContain("alert:", screen);
		}

		[Fact]
		public void PlayingFromALongListQueuesAtMostMaxPlaylistLength()
		{
			App.Start(App.Settings(App.Server).Replace("<maxPlaylistLength>100<", "<maxPlaylistLength>25<"));
			// Thirty made-up items are pushed onto the main navigation controller without the
			// server, giving a list longer than the cap of 25.
			var album = Enumerable.Range(1, 30).Select(i => new NavItem("Song " + i, "x" + i, false)).ToList();
			var list = new ViewControllerForList { items = album };
			HeadlessHost.Invoke(() => App.Ad.ncMain.PushViewController(list, false));
			// play(3) starts Song 4 with 25 queued; play(27) starts Song 28 and still queues 25,
			// so the window follows the tapped row rather than always taking the first 25.
			App.Ad.play(3);
			App.Do("wait 0");
			Assert.Equal(25, App.Ad.songQueue.Count);
			Assert.Equal("Song 4", App.Ad.currentSong.Title);
			App.Ad.play(27);
			App.Do("wait 0");
			Assert.Equal(25, App.Ad.songQueue.Count);
			Assert.Equal("Song 28", App.Ad.currentSong.Title);
		}

		[Fact]
		public void PlaylistListsItsSongsAndAnEmptyOneShowsNothingFound()
		{
			var screen = App.Start(App.Settings(App.Server));
			var song = App.Ad.subsonicService.GetNavItems("search.view?title=Ocean")[0];
			var name = "Mix " + System.Guid.NewGuid().ToString("N").Substring(0, 6);
			new WebClient().DownloadString(App.Ad.subsonicService.MakeUrl("createPlaylist.view?name=" + name + "&songId=" + song.Id));
			// The second playlist is named Empty plus the same suffix and has no songs.
			new WebClient().DownloadString(App.Ad.subsonicService.MakeUrl("createPlaylist.view?name=Empty" + name));
			screen = App.Do("tap " + App.N(screen, "item: Playlists"));
			Assert.Contains("screen: Playlists", screen);
			// The leading space keeps Row from matching the Empty playlist's row, whose text also
			// contains name.
			screen = App.Do("row 2 " + App.Row(screen, " " + name));
			Assert.Contains("screen: " + name, screen);
			Assert.Contains("0. Ocean | Beta Trio (i)", screen);
			screen = App.Do("back");
			screen = App.Do("row 2 " + App.Row(screen, "Empty" + name));
			Assert.Contains("0. Nothing Found\n", screen.Replace("\r", ""));
			// Tapping the Nothing Found row stays on the empty playlist's screen and queues
			// nothing.
			screen = App.Do("row 2 0");
			Assert.Contains("screen: Empty" + name, screen);
			Assert.Empty(App.Ad.songQueue);
		}
	
		[Fact]
		public void TheAccessoryAlertShowsALongTitleFromItsStartAndATrackNumberedTitleWhole()
		{
			var screen = App.Start(App.Settings(App.Server));
			var longName = CreatePlaylist("Songs For A Long Drive", 1);
			// For 03. Hey-Jude plus suffix the label is expected without its first four
			// characters, the track number, dot and space.
			var numbered = CreatePlaylist("03. Hey-Jude", 1);
			screen = App.Do("tap " + App.N(screen, "item: Playlists"));
			screen = App.Do("accessory 2 " + App.Row(screen, longName));
			// The trailing newline checks that the label ends with the whole name; carriage
			// returns are stripped first so either line ending matches.
			Assert.Contains("label: " + longName + "\n", screen.Replace("\r", ""));
			App.Do("alert 2");
			screen = App.Do("accessory 2 " + App.Row(screen, numbered));
			Assert.Contains("label: " + numbered.Substring(4) + "\n", screen.Replace("\r", ""));
		}

		[Fact]
		public void AfterPlayingFromAListLongerThanTheQueueItsLastRowsStillOpenTheirAlert()
		{
			var screen = App.Start(App.Settings(App.Server).Replace("<maxPlaylistLength>100<", "<maxPlaylistLength>25<"));
			// Thirty entries against a cap of 25: starting at row 3 keeps 25 queued, yet row 27 in
			// tab 1's table must still open its Play alert.
			var name = CreatePlaylist("Thirty", 30);
			screen = App.Do("tap " + App.N(screen, "item: Playlists"));
			screen = App.Do("row 2 " + App.Row(screen, name));
			Assert.Contains("29. Ocean | Beta Trio (i)", screen);
			App.Do("row 2 3");
			Assert.Equal(25, App.Ad.songQueue.Count);
			screen = App.Do("tab 1");
			screen = App.Do("accessory " + App.N(screen, "table:") + " 27");
			Assert.Contains("label: Ocean", screen);
			Assert.Contains("[0] Play", screen);
		}
	}
}
