/*
 * Handles taps in the random playlist table: both row taps and accessory taps push a screen and
 * open an Options alert, and accessoryClickMenu acts on the answer by button title.
 */
using MonoTouch.UIKit;
using MonoTouch.Dialog;
using MonoTouch.Foundation;
using Melsarex.Utils;

namespace zsubsonic
{
	public class RandomPlaylistTableDelegate : UITableViewDelegate
	{
		private AppDelegate ad = null;
		internal accessoryClickMenu AccessClickMenu = null;
		private UIViewController vc = null;
		
		public RandomPlaylistTableDelegate(AppDelegate ad)
		{
			this.ad = ad;
		}

		public override void AccessoryButtonTapped (UITableView tableView, NSIndexPath indexPath)
		{
			// The guard keeps the indexer below from running against a null or empty list.
			if(ad.randPlaylistNavItem == null || ad.randPlaylistNavItem.Count == 0)
				return;
			ad.ncMain.PushViewController(ad.slc, true);
			tableView.DeselectRow (indexPath, true);
			NavItem currentNavItem = ad.randPlaylistNavItem[indexPath.Row];
			// ListType.Playlist makes the menu queue ad.playlistNavItem.Children rather than this
			// row's songs; vc is whatever the last row selection stored, or null.
			this.AccessClickMenu = new accessoryClickMenu(this.ad, currentNavItem, vc, ListType.Playlist, indexPath);
			new UIAlertView("Options", 
                 currentNavItem.Name , 
                 this.AccessClickMenu, 
                 "Cancel",
                 "Details", "Shuffle", "Play Shuffled").Show();
		}
		
		public override void RowSelected (UITableView tableView, NSIndexPath indexPath)
		{
			if(ad.randPlaylistNavItem == null || ad.randPlaylistNavItem.Count == 0)
				return;
			// Kept in the field so that a later accessory tap hands the same controller to its
			// menu.
			this.vc = new ViewControllerForList();
			ad.ncMain.PushViewController(vc, true);
			tableView.DeselectRow (indexPath, true);
			
			NavItem currentNavItem = ad.randPlaylistNavItem[indexPath.Row];
			this.AccessClickMenu = new accessoryClickMenu(this.ad, currentNavItem, vc, ListType.RandomPlaylist, indexPath);
			new UIAlertView("Options", 
                 currentNavItem.Name , 
                 this.AccessClickMenu, 
                 "Cancel",
                 "Details", "Add", "Play", "Shuffle", "Play Shuffled").Show();
		}
	}
}
