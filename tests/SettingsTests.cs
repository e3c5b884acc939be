/*
 * Settings tests change the server URL, the cache and favorites from the Settings screen, check
 * what the app does next and what it writes to the documents folder, and restart to show values
 * are read back. The radio test runs a MonoTouch.Dialog DialogViewController on its own, outside
 * the app, with ShownCells wrapped around the table's data source so the cells the dialog made can
 * be inspected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MonoTouch.Dialog;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Xunit;

namespace zsubsonic.Tests
{
	public class SettingsTests
	{
		static string OpenSettings(string screen)
		{
			return App.Do("tap " + App.N(screen, "item: Settings"));
		}

		[Fact]
		public void ANewServerUrlIsSavedAndTheNextCallsGoThere()
		{
			var screen = App.Play("Alpha Band", "First Light", "Morning");
			screen = OpenSettings(App.Do("tab 1"));
			Assert.Contains("field: http://127.0.0.1:4040", screen);
			Assert.Contains("slider: 100 (25..1000)", screen);
			// Typing a new URL then going back reloads Artists from it, empties the queue and
			// rewrites Settings.xml with the other values kept.
			screen = App.Do("type " + App.N(screen, "field: http://127.0.0.1:4040") + " http://localhost:4040");
			screen = App.Do("back");
			Assert.Contains("screen: Artists", screen);
			Assert.Contains("0. Alpha Band (i)", screen);
			Assert.StartsWith("http://localhost:4040/rest/", App.Ad.subsonicService.MakeUrl("ping.view"));
			Assert.Empty(App.Ad.songQueue);
			var saved = File.ReadAllText(Path.Combine(App.Home, "Settings.xml"));
			Assert.Contains("<serverUrl>http://localhost:4040</serverUrl>", saved);
			Assert.Contains("<username>test</username>", saved);
			Assert.Contains("<maxPlaylistLength>100</maxPlaylistLength>", saved);
			screen = OpenSettings(App.Restart());
			Assert.Contains("field: http://localhost:4040", screen);
		}

		[Fact]
		public void AnUntouchedUrlKeepsTheQueueAndClearLast24HrKeepsOlderSongs()
		{
			var screen = App.Play("Alpha Band", "First Light", "Morning");
			App.Do("tap " + App.N(screen, "item: Pause"));
			// The cache folder is inside the documents folder; a file dated two days back is older
			// than the last 24 hours.
			var folder = Path.Combine(App.Home, "cache");
			File.WriteAllText(Path.Combine(folder, "old"), "x");
			File.SetLastWriteTimeUtc(Path.Combine(folder, "old"), DateTime.UtcNow.AddDays(-2));
			screen = OpenSettings(App.Do("tab 1"));
			// Clear Last 24Hr removes the song just cached but keeps the old file; Clear All Cache
			// then removes that too.
			screen = App.Do("row " + App.N(screen, "table:") + " " + App.Row(screen, "Clear Last 24Hr"));
			Assert.Equal(new[] { Path.Combine(folder, "old") }, Directory.GetFiles(folder));
			App.Do("row " + App.N(screen, "table:") + " " + App.Row(screen, "Clear All Cache"));
			Assert.Empty(Directory.GetFiles(folder));
			App.Do("back");
			// The URL was not edited, so leaving Settings keeps the three queued songs.
			Assert.Equal(3, App.Ad.songQueue.Count);
		}

		[Fact]
		public void TheFavoriteButtonMarksTheCurrentSongAndClearFavoritesRemovesTheMarks()
		{
			var screen = App.Play("Beta Trio", "Deep Blue", "Ocean");
			screen = App.Do("tap " + App.N(screen, "item: Pause"));
			Assert.DoesNotContain("image: Images/favorite.png", screen);
			// Favorite shows the favorite image, hides Mark Favorite and saves the song's Id in
			// favorites.xml; after Clear Favorites the image is gone and Mark Favorite is offered
			// again.
			screen = App.Do("tap " + App.N(screen, "button: Favorite"));
			Assert.Contains("image: Images/favorite.png", screen);
			Assert.DoesNotContain("button: Mark Favorite", screen);
			Assert.Contains(App.Ad.currentSong.Id, File.ReadAllText(Path.Combine(App.Home, "favorites.xml")));
			screen = OpenSettings(App.Do("tab 1"));
			App.Do("row " + App.N(screen, "table:") + " " + App.Row(screen, "Clear Favorites"));
			screen = App.Do("tab 0");
			Assert.DoesNotContain("image: Images/favorite.png", screen);
			screen = App.Do("tap " + App.N(screen, "button: Mark Favorite"));
			Assert.DoesNotContain("button: Mark Favorite", screen);
		}
	
		/// <summary>The dialog's rows, each cell made once and kept, as the cells a table shows.</summary>
		class ShownCells : UITableViewSource
		{
			/// <summary>
			/// The dialog's own data source; every call is passed on to it.
			/// </summary>
			readonly UITableViewDataSource rows;
			/// <summary>
			/// The test reads cells back with newly made index paths, so lookups rely on
			/// NSIndexPath comparing equal by row and section.
			/// </summary>
			public readonly Dictionary<NSIndexPath, UITableViewCell> Cells = new Dictionary<NSIndexPath, UITableViewCell>();

			public ShownCells(UITableViewDataSource rows)
			{
				this.rows = rows;
			}

			public override int NumberOfSections(UITableView tableView)
			{
				return rows.NumberOfSections(tableView);
			}

			public override int RowsInSection(UITableView tableView, int section)
			{
				return rows.RowsInSection(tableView, section);
			}

			public override UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath)
			{
				// Each path's cell is made once and returned again on later calls, so the test
				// inspects the same cell the table was given.
				if (!Cells.ContainsKey(indexPath))
					Cells[indexPath] = rows.GetCell(tableView, indexPath);
				return Cells[indexPath];
			}
		}

		[Fact]
		public void TappingARadioMovesTheCheckmarkFromTheSelectedRadio()
		{
			// The leading StringElement puts the radio section at index 1, which is why the paths
			// below use section 1.
			var root = new RootElement("Settings");
			root.Add(new StringElement("Name"));
			var section = new Section("Quality", null);
			root.Add(section);
			var radios = new[] { new RadioElement("Low"), new RadioElement("Mid"), new RadioElement("High") };
			foreach (var radio in radios)
				section.Add(radio);
			var dvc = new DialogViewController(root);
			var table = (UITableView)dvc.View;
			var shown = new ShownCells(table.DataSource);
			// The wrapper goes in before any selection, so every cell the table asks for is
			// recorded.
			table.DataSource = shown;
			// Selecting High then Mid must leave RadioSelected at 1, a checkmark on Mid's cell and
			// none on High's.
			radios[2].Selected(dvc, table, NSIndexPath.FromRowSection(2, 1));
			radios[1].Selected(dvc, table, NSIndexPath.FromRowSection(1, 1));
			Assert.Equal(1, root.RadioSelected);
			Assert.Equal(UITableViewCellAccessory.Checkmark, shown.Cells[NSIndexPath.FromRowSection(1, 1)].Accessory);
			Assert.Equal(UITableViewCellAccessory.None, shown.Cells[NSIndexPath.FromRowSection(2, 1)].Accessory);
		}
	}
}
