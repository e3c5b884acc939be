/*
 * Data source for the now-playing table, read straight from ad.songQueue: the row count is the
 * queue as capped by CollToList with ad.maxPlaylistLength, and the row that is both ad.npIndex and
 * ad.currentSong gets a checkmark, a tint and a favourite button. MoveRow reorders the queue,
 * CommitEditingStyle removes a song and works out the current one again, and both hand fresh lists
 * to ad.tsource_np and ad.tdelegate_np.
 */
using System;

using System.Collections.Generic;
using System.Linq;

using MonoTouch.UIKit;
using MonoTouch.Foundation;

using monotouch_favorites;

namespace zsubsonic
{
	internal class NowPlayingTableViewDataSource : UITableViewDataSource
	{
		private AppDelegate ad;
		
		internal NowPlayingTableViewDataSource (AppDelegate ad) : base ()
		{
			this.ad = ad;
		}	

		internal List<NavItem> NavItems { get; set; }
		
		public override int RowsInSection (UITableView tableView, int section)
		{
			return ad.CollToList(ad.songQueue, ad.maxPlaylistLength).Count;
		}
		
		public override UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
		{
			NavItem song = ad.songQueue.ElementAt(indexPath.Row);
			UITableViewCell cell = new UITableViewCell(UITableViewCellStyle.Subtitle, "queue");
			cell.TextLabel.Text = song.Title;
			cell.DetailTextLabel.Text = song.Artist;
			cell.TextLabel.TextColor = ad.CacheColor(song);
			// Both tests are needed: the row must be at ad.npIndex and hold the very
			// ad.currentSong object.
			if (indexPath.Row == ad.npIndex && song == ad.currentSong)
			{
				cell.Accessory = UITableViewCellAccessory.Checkmark;
				cell.TextLabel.TextColor = UIColor.FromRGBA(200f/255f, 130f/255f, 110f/255f, 1.0f);
				UIButton btnFav = new UIButton();
				btnFav.SetTitle(FavoritesHandler.isFavorite(song.Id) ? "Favorite" : "Mark Favorite", UIControlState.Normal);
				btnFav.TouchUpInside += HandleBtnFavTouchUpInside;
				cell.ContentView.AddSubview(btnFav);
			}
			return cell;
		}

		public override void MoveRow (UITableView tableView, NSIndexPath sourceIndexPath, NSIndexPath destinationIndexPath)
		{
			int src = sourceIndexPath.Row;
			int dest = destinationIndexPath.Row;

			List<NavItem> songQueueAsList = ad.CollToList(ad.songQueue, ad.maxPlaylistLength);
			List<NavItem> npNavItems	  = new List<NavItem>(songQueueAsList);

			// npIndex is refreshed first, so even the early return below leaves it at the current
			// song's position.
			ad.npIndex = ad.songQueue.IndexOf(ad.currentSong);
			
			if (dest < npNavItems.Count() && dest >= 0)
			{
				try
				{
					// e.g. for queue A, B, C, D moving row 0 to row 2: npNavItems becomes B, C, A,
					// D, and A is removed from songQueueAsList and reinserted at queue index 2,
					// giving the same order.
					NavItem temp = npNavItems[src];				
					npNavItems.Remove(npNavItems[src]);
					npNavItems.Insert(dest, temp);
					
					NavItem tempSrc = songQueueAsList[src];
					NavItem tempDest = songQueueAsList[dest];
					
					int realIndexSrc = ad.songQueue.IndexOf(tempSrc);
					int realIndexDest = ad.songQueue.IndexOf(tempDest);
					
					temp = songQueueAsList[realIndexSrc];
					songQueueAsList.Remove(temp);
					songQueueAsList.Insert(realIndexDest, temp);	
				}
				catch(Exception e)
				{
					// Any exception logs and returns before ad.songQueue or the now-playing lists
					// are touched.
					Console.WriteLine("NowPlayingTableViewDataSource.cs - 70 : " + e.ToString());
					return;
				}
			}			
								
			// Replaced even when dest is out of range, in which case the order is unchanged.
			ad.songQueue = new List<NavItem>(songQueueAsList);
			
			// renumber the indicies for the once-playing items
			if (ad.npIndex > -1)
			{
				// IndexOf gives -1 if the current song is no longer in the queue.
				ad.npIndex = ad.songQueue.IndexOf(ad.currentSong);
			}
			
			ad.tdelegate_np.np_navItems = npNavItems;
			ad.tsource_np.NavItems = npNavItems;
		}		

		/// <summary>
		/// Removes the row whatever editingStyle is; queueAsNavItems is taken after the removal.
		/// </summary>
		public override void CommitEditingStyle (UITableView tableView, UITableViewCellEditingStyle editingStyle, NSIndexPath indexPath)
		{
			Console.WriteLine("**** CommitEditingStyle");
			
			Console.WriteLine("**** CommitEditingStyle : cS.id = " + ad.currentSong.Id + ", cS.Tr = " + ad.currentSong.Track);
			Console.WriteLine("**** CommitEditingStyle : sT.id = " + ad.songQueue.ElementAt(indexPath.Row).Id + ", sT.Tr = " + ad.songQueue.ElementAt(indexPath.Row).Track);
			Console.WriteLine("**** CommitEditingStyle : indexP.Row = " + indexPath.Row);

			int currIndex	= ad.songQueue.IndexOf(ad.currentSong);

			ad.songQueue.Remove(ad.songQueue.ElementAt(indexPath.Row));
			List<NavItem> queueAsNavItems = AppDelegate.toNavItems(ad.CollToList(ad.songQueue, ad.maxPlaylistLength));
			
			Console.WriteLine("**** CommitEditingStyle -> ad.currentSong.PlayState " + ad.currentSong.PlayState);
			
			// the queue package so regenerates the presumed to be playing version.  use the current index to track it
			int playing = indexPath.Row < currIndex ? currIndex - 1 : currIndex;
			// e.g. with the current song at 3, deleting row 1 makes 2 the playing index, deleting
			// row 5 keeps 3, and deleting row 3 itself makes the next song current; out-of-range
			// results leave currentSong alone.
			if (playing >= 0 && playing < ad.songQueue.Count)
			{
				ad.currentSong = ad.songQueue.ElementAt(playing);
				ad.currentSong.PlayState = AppDelegate.PlayState.Playing;
			}
			
			ad.RefreshPlayingNext();
			
			ad.tsource_np.NavItems = queueAsNavItems;
			ad.tdelegate_np.np_navItems = queueAsNavItems;
			
			tableView.DeleteRows(new NSIndexPath[] { indexPath }, UITableViewRowAnimation.Top);	
			tableView.ReloadData();			
			
			ad.PopulateQueue();
		}

		
		/// <summary>
		/// The button only exists on the current row, so it stores ad.currentSong as a favourite
		/// and shows the image addFavorite returns.
		/// </summary>
		void HandleBtnFavTouchUpInside (object sender, EventArgs e)
		{
			((UIButton)sender).ImageView.Image = FavoritesHandler.addFavorite(ad.CachePath(ad.currentSong), ad.currentSong.Id, ad.currentSong.Title, ad.currentSong.Artist, "1");
		}
	}
}
