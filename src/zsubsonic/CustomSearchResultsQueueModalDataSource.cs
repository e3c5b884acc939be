/*
 * Lists the AppDelegate's songQueue in queue order, one row per song, with its title over its
 * artist. The count and each song are read anew at every callback.
 */
using System.Linq;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace zsubsonic
{
	/// <summary>
	/// Lists the play queue in the accessory alert.
	/// </summary>
	internal class CustomSearchResultsQueueModalDataSource : UITableViewSource
	{
		/// <summary>
		/// Fetched once, when the source is constructed.
		/// </summary>
		private AppDelegate ad = (AppDelegate)UIApplication.SharedApplication.Delegate;

		public override int RowsInSection(UITableView tableView, int section)
		{
			return ad.songQueue.Count;
		}

		public override UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath)
		{
			var song = ad.songQueue.ElementAt(indexPath.Row);
			var cell = new UITableViewCell(UITableViewCellStyle.Subtitle, "queue");
			cell.TextLabel.Text = song.Title;
			cell.DetailTextLabel.Text = song.Artist;
			return cell;
		}
	}

	/// <summary>
	/// Adds nothing to UITableViewDelegate.
	/// </summary>
	internal class CustomSearchResultsQueueModalDelegate : UITableViewDelegate
	{
	}
}
