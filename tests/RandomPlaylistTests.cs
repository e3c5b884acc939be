/*
 * Random playlist tests fill the Random screen's genre, size and year fields with the type
 * command, tap Get, and then act on the listed songs through the Options alert or a row's
 * accessory alert. Get starts a new app on each call and returns the screen after Get.
 */
using System.Linq;
using Xunit;

namespace zsubsonic.Tests
{
	public class RandomPlaylistTests
	{
		static string Get(string genre, string size)
		{
			var screen = App.Start(App.Settings(App.Server));
			screen = App.Do("tap " + App.N(screen, "item: Random"));
			// Fields are found by their placeholder text, such as (genre), through App.N.
			screen = App.Do("type " + App.N(screen, "(genre)") + " " + genre);
			screen = App.Do("type " + App.N(screen, "(list size)") + " " + size);
			return App.Do("tap " + App.N(screen, "button: Get"));
		}

		[Fact]
		public void GetListsOnlyTheGenreAndPlayFromOptionsPlaysTheTappedSong()
		{
			var screen = Get("Jazz", "10");
			Assert.Contains("Ocean | Beta Trio - Jazz 2012 (i)", screen);
			Assert.Contains("Harbour | Beta Trio - Jazz 2012 (i)", screen);
			Assert.DoesNotContain("Rock", screen);
			screen = App.Do("row " + App.N(screen, "table:") + " " + App.Row(screen, "Harbour"));
			Assert.Contains("alert: Options", screen);
			// In the Options alert button 3 is Play, which replaces the queue with the tapped song
			// and starts it.
			Assert.Contains("[3] Play", screen);
			screen = App.Do("alert 3");
			Assert.Contains("screen: Now Playing", screen);
			Assert.Equal(new[] { "Harbour" }, App.Ad.songQueue.Select(s => s.Title));
			Assert.NotNull(App.Ad.currentSpb);
		}

		[Fact]
		public void AddAppendsToTheQueueAndDetailsShowsTheSongsFields()
		{
			var screen = Get("Jazz", "10");
			int table = App.N(screen, "table:"), row = App.Row(screen, "Ocean");
			// An item put in the queue first shows that Add, button 2, appends after it;
			// currentSpb stays null as nothing starts.
			App.Ad.songQueue.Add(new NavItem("Old", "old", false));
			App.Do("row " + table + " " + row);
			App.Do("alert 2");
			Assert.Equal(new[] { "Old", "Ocean" }, App.Ad.songQueue.Select(s => s.Title));
			Assert.Null(App.Ad.currentSpb);
			App.Do("back");
			screen = App.Do("accessory " + table + " " + row);
			// The accessory alert offers Details at 1 and no Add button.
			Assert.Contains("[1] Details", screen);
			Assert.DoesNotContain("Add", screen);
			screen = App.Do("alert 1");
			Assert.Contains("screen: Ocean", screen);
			Assert.Contains("label: Album: Deep Blue", screen);
			Assert.Contains("label: Year: 2012", screen);
			Assert.Contains("label: Genre: Jazz", screen);
		}

		[Fact]
		public void ANonNumericSizeIsRefusedAndANonNumericYearIsLeftOut()
		{
			var screen = Get("Rock", "ten");
			// A non-numeric size raises an alert; once it is fixed, the non-numeric from year is
			// dropped while to year 2000 still filters, leaving the three First Light songs.
			Assert.Contains("The list size must be a number.", screen);
			App.Do("alert 0");
			screen = App.Do("type " + App.N(screen, "(list size)") + " 10");
			screen = App.Do("type " + App.N(screen, "(from year)") + " last");
			screen = App.Do("type " + App.N(screen, "(to year)") + " 2000");
			screen = App.Do("tap " + App.N(screen, "button: Get"));
			// Sorted so the check does not depend on list order.
			Assert.Equal(new[] { "Evening", "Morning", "Noon" }, App.Ad.randPlaylistNavItem.Select(s => s.Title).OrderBy(t => t));
		}
	}
}
