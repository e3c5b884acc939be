/*
 * Supplies rows for the random playlist table from ad.randPlaylistNavItem.
 */
using System.Collections.Generic;

using MonoTouch.UIKit;
using MonoTouch.MediaPlayer;
using MonoTouch.Foundation;
using Melsarex.Utils;
using System.Xml.Serialization;

namespace zsubsonic
{
	public class RandomPlaylistTableViewDataSource : UITableViewDataSource
	{
		#region private declarations
		protected List<NavItem> randomPlaylist = null;
		#endregion

		private AppDelegate ad;
		
		public RandomPlaylistTableViewDataSource(AppDelegate ad)
		{
			this.ad = ad;
		}
		
		public override int RowsInSection (UITableView tableView, int section)
		{
			// Refreshes the cached list on each count request; GetCell reads the cache, so it
			// relies on the table asking for the count before it asks for cells.
			randomPlaylist = ad.randPlaylistNavItem;
			return randomPlaylist == null ? 0 : randomPlaylist.Count;
		}
		
		public override UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
		{
			NavItem song = randomPlaylist[indexPath.Row];
			UITableViewCell cell = new UITableViewCell(UITableViewCellStyle.Subtitle, "random");
			cell.TextLabel.Text = song.Title;
			// With artist X, genre Pop and year 2011, the subtitle reads "X - Pop 2011".
			cell.DetailTextLabel.Text = song.Artist + " - " + song.Genre + " " + song.Year;
			// The detail button sends taps to AccessoryButtonTapped.
			cell.Accessory = UITableViewCellAccessory.DetailDisclosureButton;
			cell.TextLabel.TextColor = ad.CacheColor(song);
			return cell;
		}
	}
}
