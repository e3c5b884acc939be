/*
 * Delegate for the now-playing table: tapping a row plays that queue position through ad.PlayTrack
 * and tints the row, and a deselected row is selected again at once.
 */
using System.Collections.Generic;
using System.Linq;

using MonoTouch.UIKit;
using MonoTouch.Foundation;

using monotouch_favorites;

namespace zsubsonic
{
	internal class NowPlayingTableDelegate : UITableViewDelegate
	{	
		public AppDelegate ad;
		public UITableView tblQueue;
		internal List<NavItem> np_navItems;

		public NowPlayingTableDelegate(AppDelegate ad) : base()
		{			
			this.ad = ad;
		}

		public override void RowDeselected (UITableView tableView, NSIndexPath indexPath)
		{
			// queueItem selection clears immediately behind it.  keep this from happening.
			tableView.SelectRow(indexPath, false, UITableViewScrollPosition.None);
		}

		public override void RowSelected (UITableView tableView, NSIndexPath indexPath)
		{
			ad.PlayTrack(indexPath.Row);
			
			// The tint is skipped when the tapped queue item has Track and BitRate both 0; the
			// colours match the playing row in NowPlayingTableViewDataSource.
			if (!(ad.songQueue.ElementAt(indexPath.Row).Track == 0 && ad.songQueue.ElementAt(indexPath.Row).BitRate == 0))
			{
				UITableViewCell cell = tableView.CellAt(indexPath);
				
				cell.TextLabel.TextColor = UIColor.FromRGBA(200f/255f, 130f/255f, 110f/255f, 1.0f);
				cell.DetailTextLabel.TextColor = UIColor.FromRGBA(150f/255f, 80f/255f, 60f/255f, 1.0f);
			}
			return;
		}
	}
}
