/*
 * Search tests type into the Search screen's artist, song and album fields and check the listed
 * results, where opening one leads, and the Queue all and Play all items. OpenSearch starts a new
 * app and taps the Search item.
 */
using System.Linq;
using Xunit;

namespace zsubsonic.Tests
{
	public class SearchTests
	{
		static string OpenSearch()
		{
			var screen = App.Start(App.Settings(App.Server));
			return App.Do("tap " + App.N(screen, "item: Search"));
		}

		[Fact]
		public void SearchByArtistListsTheMatchAndOpeningItListsItsAlbums()
		{
			var screen = OpenSearch();
			Assert.Contains("screen: Search", screen);
			screen = App.Do("type " + App.N(screen, "(artist)") + " Alpha");
			Assert.Contains("0. Alpha Band", screen);
			Assert.DoesNotContain("Beta Trio", screen);
			screen = App.Do("row " + App.N(screen, "table:") + " 0");
			// The artist opens under Browse, tab 1, on a screen titled search listing its albums.
			Assert.Contains("*1 Browse", screen);
			Assert.Contains("screen: search", screen);
			Assert.Contains("0. First Light (i)", screen);
			Assert.Contains("1. Second Wind (i)", screen);
		}

		[Fact]
		public void EmptyFieldsMakeNoCallAndListNothing()
		{
			var screen = OpenSearch();
			screen = App.Do("type " + App.N(screen, "(song)") + " Ocean");
			Assert.Contains("0. Ocean | Beta Trio - Deep Blue", screen);
			var queries = App.Ad.queries;
			screen = App.Do("type " + App.N(screen, "(song)") + " ");
			// The same queries object shows that emptying the field made no new call, and the list
			// is emptied.
			Assert.Same(queries, App.Ad.queries);
			Assert.DoesNotContain("0. ", screen);
		}

		[Fact]
		public void QueueAllAddsTheResultsSongsPlayAllPlaysThem()
		{
			var screen = App.Play("Beta Trio", "Deep Blue", "Ocean");
			App.Do("tap " + App.N(screen, "item: Pause"));
			screen = App.Do("tab 1");
			screen = App.Do("tap " + App.N(screen, "item: Search"));
			screen = App.Do("type " + App.N(screen, "(album)") + " First");
			App.Do("tap " + App.N(screen, "item: Queue all"));
			// Queue all appends First Light's songs after the two Deep Blue songs and keeps Ocean
			// current; Play all then replaces the queue with just the results and starts Morning.
			Assert.Equal(new[] { "Ocean", "Harbour", "Morning", "Noon", "Evening" }, App.Ad.songQueue.Select(s => s.Title));
			Assert.Equal("Ocean", App.Ad.currentSong.Title);
			screen = App.Do("tap " + App.N(screen, "item: Play all"));
			Assert.Equal(new[] { "Morning", "Noon", "Evening" }, App.Ad.songQueue.Select(s => s.Title));
			Assert.Contains("screen: Now Playing", screen);
			Assert.Contains("label: Morning", screen);
		}
	}
}
