/*
 * Fetches its list synchronously in the constructor, so construction waits for the server. A
 * WebException is logged and shows the connection error, and an empty answer becomes a single
 * "Nothing Found" row. The data source and the delegate then share that same items list.
 */
using System;
using System.Collections.Generic;
using System.Net;
using MonoTouch.UIKit;

namespace zsubsonic
{
	/// <summary>
	/// A browse list: what the server answers to its query (a call such as
	/// "getMusicDirectory.view?id=3"), shown through NavTableViewDataSource and NavTableDelegate.
	/// </summary>
	internal class FavoritesViewController : ViewControllerForList
	{
		public FavoritesViewController(AppDelegate ad, string title, string query)
		{
			Title = title;
			// Chosen by prefix: "getPlaylist.view?id=7" gives Playlist, and any query without
			// either prefix gives MusicIndex.
			var listType = query.StartsWith("getPlaylist.view") ? ListType.Playlist
				: query.StartsWith("getMusicDirectory.view") ? ListType.MusicDirectory : ListType.MusicIndex;
			try {
				items = ad.subsonicService.GetNavItems(query);
			} catch (WebException e) {
				Console.WriteLine("*** " + query + " : " + e.Message);
				items = new List<NavItem>();
				ad.ShowConnectionError();
			}
			if (items.Count == 0)
				items.Add(new NavItem("Nothing Found"));
			var table = new UITableView(UIScreen.MainScreen.ApplicationFrame);
			View = table;
			NavigationItem.RightBarButtonItem = new UIBarButtonItem("Now Playing", UIBarButtonItemStyle.Plain, delegate {
				ad.SwitchView("NowPlayingView");
			});
			tableDs = new NavTableViewDataSource(ad, items);
			tableDel = new NavTableDelegate(ad, items, this, listType);
			table.DataSource = tableDs;
			table.Delegate = tableDel;
		}
	}
}
