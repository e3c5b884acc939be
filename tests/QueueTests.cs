/*
 * Queue tests edit the Now Playing table with the move and delete commands and check that
 * songQueue, the row marked [x] and currentSong keep following the playing song. Each plays from
 * the three-song First Light album and pauses before editing. Titles gives the queue order to
 * compare with expected arrays.
 */
using System.Linq;
using Xunit;

namespace zsubsonic.Tests
{
	public class QueueTests
	{
		static string[] Titles()
		{
			return App.Ad.songQueue.Select(s => s.Title).ToArray();
		}

		[Fact]
		public void TapMoveAndDeleteKeepThePlayingSongMarked()
		{
			var screen = App.Play("Alpha Band", "First Light", "Morning");
			screen = App.Do("tap " + App.N(screen, "item: Pause"));
			int table = App.N(screen, "table:");
			// Tapping row 2 plays Evening; the next tap pauses it again.
			screen = App.Do("row " + table + " 2");
			screen = App.Do("tap " + App.N(screen, "item: Pause"));
			Assert.Contains("2. Evening | Alpha Band [x]", screen);
			Assert.Contains("label: Evening", screen);
			screen = App.Do("tap " + App.N(screen, "item: Edit"));
			Assert.Contains("table: (editing)", screen);
			// Moving row 0 to 1 swaps Morning and Noon and leaves Evening marked at 2; deleting
			// row 0 then shifts Evening and its mark to 1.
			screen = App.Do("move " + table + " 0 1");
			Assert.Equal(new[] { "Noon", "Morning", "Evening" }, Titles());
			Assert.Contains("2. Evening | Alpha Band [x]", screen);
			screen = App.Do("delete " + table + " 0");
			Assert.Equal(new[] { "Morning", "Evening" }, Titles());
			Assert.Contains("1. Evening | Alpha Band [x]", screen);
			Assert.Equal("Evening", App.Ad.currentSong.Title);
		}

		[Fact]
		public void MovingThePlayingRowAndDeletingAboveItFollowTheSong()
		{
			var screen = App.Play("Alpha Band", "First Light", "Noon");
			screen = App.Do("tap " + App.N(screen, "item: Pause"));
			int table = App.N(screen, "table:");
			// Moving the playing row itself must carry npIndex with it, here from 1 to 2.
			screen = App.Do("move " + table + " 1 2");
			Assert.Equal(new[] { "Morning", "Evening", "Noon" }, Titles());
			Assert.Contains("2. Noon | Alpha Band [x]", screen);
			Assert.Equal(2, App.Ad.npIndex);
			screen = App.Do("delete " + table + " 0");
			Assert.Contains("1. Noon | Alpha Band [x]", screen);
			Assert.Equal("Noon", App.Ad.currentSong.Title);
		}

		[Fact]
		public void ClearAsksFirstNoKeepsTheQueueYesEmptiesItAndStops()
		{
			var screen = App.Play("Alpha Band", "First Light", "Morning");
			screen = App.Do("tap " + App.N(screen, "item: Clear"));
			Assert.Contains("alert: Clear Queue", screen);
			// Button 0 declines, keeping three songs and playback; button 1 empties the queue,
			// drops currentSpb and shows Play.
			screen = App.Do("alert 0");
			Assert.Equal(3, App.Ad.songQueue.Count);
			Assert.Contains("item: Pause", screen);
			App.Do("tap " + App.N(screen, "item: Clear"));
			screen = App.Do("alert 1");
			Assert.Empty(App.Ad.songQueue);
			Assert.Null(App.Ad.currentSpb);
			Assert.Contains("item: Play", screen);
			Assert.DoesNotContain("Morning", screen);
		}
	}
}
