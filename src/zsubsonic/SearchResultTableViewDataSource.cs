/*
 * Data source for search results: RowsInSection refreshes its list from ad.searchResult, giving 0
 * rows when that is null, and GetCell reads the list it saved; songs show artist and album under
 * the title, directories only the artist.
 */
using System.Collections.Generic;

using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace zsubsonic
{
	internal class SearchResultTableViewDataSource : UITableViewDataSource
	{
		protected List<NavItem> searchResult;

		private AppDelegate ad;

		public SearchResultTableViewDataSource (AppDelegate ad) : base ()
		{
			this.ad = ad;
		}
		
		public override int RowsInSection (UITableView tableView, int section)
		{
			searchResult = ad.searchResult;
			return searchResult == null ? 0 : searchResult.Count;
		}
		
		public override UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
		{
			// Relies on RowsInSection having run first to fill searchResult.
			NavItem item = searchResult[indexPath.Row];
			UITableViewCell cell = new UITableViewCell(UITableViewCellStyle.Subtitle, "search");
			cell.TextLabel.Text = item.Title;
			cell.DetailTextLabel.Text = item.IsDir ? item.Artist : item.Artist + " - " + item.Album;
			cell.TextLabel.TextColor = ad.CacheColor(item);
			return cell;
		}			
	}
}
