/*
 * Single-section data source over a list of NavItems: one subtitle row per item, titled with the
 * item's title, with the artist underneath for items that are not directories, and text coloured
 * by ad.CacheColor. Every row except the Nothing Found placeholder gets a detail disclosure
 * button, which is what lets NavTableDelegate's accessory handler run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

using MonoTouch.UIKit;
using MonoTouch.Foundation;

using monotouch_favorites;

namespace zsubsonic
{
	internal class NavTableViewDataSource : UITableViewDataSource
	{
		protected List<NavItem> _items;
		
		private AppDelegate ad;
		private Hashtable images;
		private string _special;
		
		public string SpecialTag
		{
			get { return _special; }
			set { _special = value; }
		}

		public NavTableViewDataSource (AppDelegate ad, List<NavItem> navItems) : base ()
		{
			this.ad = ad;
			this.images = new Hashtable();

			// cannot pass in musicListType (relies on dirty hack of last navItem having Title == "__MusicListType__")
			_items = navItems;
		}		
		
		/// <summary>
		/// Swapping the list takes effect on the next reload, because RowsInSection and GetCell
		/// read _items each time.
		/// </summary>
		public List<NavItem> NavItems
		{
			get { return _items; }
			set { _items = value; }
		}
		
		public override int RowsInSection (UITableView tableView, int section)
		{
			return _items.Count;
		}
		
		public override UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
		{
			NavItem item = _items[indexPath.Row];
			// A fresh cell is built on every call; the nav reuse identifier is set but nothing
			// here dequeues.
			UITableViewCell cell = new UITableViewCell(UITableViewCellStyle.Subtitle, "nav");
			cell.TextLabel.Text = item.Title;
			if (!item.IsDir)
				cell.DetailTextLabel.Text = item.Artist;
			if (item.Title != "Nothing Found")
				cell.Accessory = UITableViewCellAccessory.DetailDisclosureButton;
			cell.TextLabel.TextColor = ad.CacheColor(item);
			return cell;
		}
		
		void GetAlbumArtCallback (IAsyncResult result)
		{
			Console.WriteLine("*** GetAlbumArtCallback ***");			
		}
		
		void HandleBwUpdateAlbumArtDoWork (object sender, DoWorkEventArgs e)
		{
		}

		void HandleBwUpdateAlbumArtRunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
		{			
			ad.ncMain.View.RemoveFromSuperview();
		}
		
		private delegate UIImage GetAlbumArtDelegate(AppDelegate ad, String artId, bool noNull);
	}
}
