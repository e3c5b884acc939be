/*
 * Table delegate for a browse list of NavItems. Tapping a row covers the table with a dark overlay
 * and a spinner, disables the right bar button and hands the row to a BackgroundWorker, which
 * either pushes the next list in a FavoritesViewController or queues the song and switches to the
 * now-playing view; completion removes the overlay and spinner. The accessory button opens an
 * alert with Play, Queue and Cancel, driven by a new SearchResultTableDelegate.accessoryClickMenu.
 * Queue, current song and now-playing lists live on the shared AppDelegate.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;

using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace zsubsonic
{
	internal class NavTableDelegate : UITableViewDelegate
	{
		protected UINavigationController nc;
		protected List<NavItem> navItems;
		protected List<NavItem> nextTableNavItems;
		protected AppDelegate ad;
		protected UITableView tblQueue;
		private UIViewController vc;
		private ListType musicListType;
		private UITableView tbl;			// the current table
		private UIActivityIndicatorView wait;
		private UILabel darkOverlay;
		internal SearchResultTableDelegate.accessoryClickMenu AccessClickMenu;
		private UIAlertView alert;
		
		public NavTableDelegate ()
		{
		}
		
		/// <summary>
		/// vc's view must be a UITableView or the cast throws; that table is brought to the front
		/// of the app window.
		/// </summary>
		public NavTableDelegate(AppDelegate ad, List<NavItem> navItems, UIViewController vc, ListType mlt)
		{
			Console.WriteLine("*** NavTableDelegate ***");
			this.ad = ad;
			this.navItems = navItems;
			this.vc = vc;
			this.tbl = ((UITableView)vc.View);
			this.musicListType = mlt;
			
			ad.window.BringSubviewToFront(tbl);
		}
		
		public override void AccessoryButtonTapped (UITableView tableView, NSIndexPath indexPath)
		{				
			ad.ncMain.PopToViewController(vc, true);
			// Since the menu's shown alert is static, this dismisses whichever alert any menu
			// presented last before a new menu is built.
			if (AccessClickMenu != null)
			{				
				// corruptio nis happening because AccessClickMenu is being referenced in RowSelected
				// and the UI has not released AccessClickMenu from skipping forward and back through
				// artist, album, song.  so, create a new object every time
				AccessClickMenu = new SearchResultTableDelegate.accessoryClickMenu(ad, navItems[indexPath.Row]);
				AccessClickMenu.DismissWithClickedButtonIndex((int)UIApplication.SharedApplication.StatusBarFrame.X, true);
			}			
			
			AccessClickMenu = new SearchResultTableDelegate.accessoryClickMenu(ad, navItems[indexPath.Row]);
			// Holds the table the new menu has at this point; WillPresent later puts a different
			// table into the menu's own field.
			tblQueue = AccessClickMenu.tblQueue;
			
			alert = new UIAlertView();
			alert.Delegate = AccessClickMenu;
			
			alert.Add(tblQueue);
			// Button order gives Play index 0 and Queue index 1, which accessoryClickMenu.Clicked
			// turns into play or queue; Cancel is index 2, a case that does nothing.
			alert.AddButton("Play");
			alert.AddButton("Queue");		
			alert.AddButton("Cancel");
	
			alert.Show();	
			
			alert.BringSubviewToFront(tblQueue);
			
			// Reselects whatever row the queue table already has selected, without animation.
			NSIndexPath selectedRow = tblQueue.IndexPathForSelectedRow;
			tblQueue.SelectRow(selectedRow, false, UITableViewScrollPosition.None);
		}	
		
		/// <summary>
		/// Runs after DoWork finishes, removes the overlay and spinner that RowSelected added and
		/// enables the right bar button again.
		/// </summary>
		void HandleRowSelectedWorkerRunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
		{
			tbl.BringSubviewToFront(wait);
			darkOverlay.RemoveFromSuperview();
			wait.RemoveFromSuperview();
			vc.NavigationItem.RightBarButtonItem.Enabled = true;
		}

		/// <summary>
		/// Runs on the worker's thread, so UI changes such as pushing a controller are sent through
		/// InvokeOnMainThread.
		/// </summary>
		void HandleRowSelectedWorkerDoWork (object sender, DoWorkEventArgs e)
		{
			Console.WriteLine("*** vc.View? : " + vc.View);
			
			NSIndexPath indexPath = (NSIndexPath)e.Argument;

			NavItem currentNavItem = navItems[indexPath.Row];
			
			Console.WriteLine("*** currentNavItem : " + currentNavItem);
			// A row titled like ad.repeatAlbumTitle restarts playback from queue track 0 instead
			// of opening anything.
			if (currentNavItem.Title.Equals(ad.repeatAlbumTitle))
			{
				InvokeOnMainThread(delegate { ad.PlayTrack(0); });
				
				ad.SwitchView("NowPlayingView");
			}
			else
			{
				Console.WriteLine("*** item selected at : " + indexPath.Row);
				
				Console.WriteLine("************* musicListType is: " + musicListType);
				Console.WriteLine("************* currentNavItem.Title is: " + currentNavItem.Title);
			
				// Album lists and directory rows open another list; the placeholder row titled
				// Nothing Found does nothing, in this branch or the next.
				if ((musicListType == ListType.Album || currentNavItem.IsDir == true) && currentNavItem.Title != "Nothing Found")
				{			
					Console.WriteLine("********** This was an album or dir item");					

					string searchString = "?action=FavoritesAddArtist";
									
					// Album lists use the album action and any other directory uses the song
					// action, so the initial artist value is always overwritten. A playlist row asks
					// for the playlist itself.
					if (musicListType == ListType.Album)
						searchString = "getMusicDirectory.view?action=FavoritesAddAlbum&id=" + currentNavItem.Id;
					else
						searchString = "getMusicDirectory.view?action=FavoritesAddSong&id=" + currentNavItem.Id;					
					if (currentNavItem.IsPlaylist)
						searchString = "getPlaylist.view?id=" + currentNavItem.Id;
					
					// The controller is built on the worker thread and only the push runs on the
					// main thread.
					FavoritesViewController nextController = new FavoritesViewController(ad, currentNavItem.Title, searchString);
					InvokeOnMainThread(delegate { ad.ncMain.PushViewController(nextController, true); });
				}
				else if (currentNavItem.Title != "Nothing Found")
				{
					Console.WriteLine("********** This was a song item");
					
					// check whether last played song was a live stream
					if (ad.currentSong.Track == 0)
	{
						// Appends a live-stream item made by NavItemGen to the end of the queue
						// and makes that last element the current song.
						ad.songQueue.Add(NavItemGen.CreateNavLiveStreamItem(AppDelegate.LiveStreamName, 
														UIApplication.SharedApplication.StatusBarFrame.X.ToString()));
						ad.currentSong = ad.songQueue.ElementAt(ad.songQueue.Count()-1);
					}					
					
					// ad.play takes this list's row index. The now-playing list is then rebuilt
					// from the queue, capped at maxPlaylistLength.
					ad.play(indexPath.Row);
									
					List<NavItem> npNavItems = AppDelegate.toNavItems(ad.CollToList(ad.songQueue, ad.maxPlaylistLength));
					
					// Each now-playing holder is updated only if it has been created.
					if (ad.tsource_np != null)
						ad.tsource_np.NavItems = npNavItems;
					
					if (ad.tdelegate_np != null)
					{
						ad.tdelegate_np.np_navItems = npNavItems;
					}					

					ad.PopulateQueue();
										
					ad.SwitchView("NowPlayingView");
				}
			}			
		}

		/// <summary>
		/// Enum.Parse throws if the stored SelectedServer text is null or names no AvailableServers
		/// member.
		/// </summary>
		public override void RowSelected (UITableView tableView, NSIndexPath indexPath)
		{				
			//if you don't do this when there are multiple servers in your list it will crash
			ad.currentSS = (Settings.AvailableServers)Enum.Parse(typeof(Settings.AvailableServers), AppDelegate.GetSetting("SelectedServer"));
			
			// The delegate is invoked at once, so all of it runs on the caller's thread before
			// RowSelected returns.
			Action act = delegate
			{
				// The button is disabled only for a non-null index path, but completion re-enables
				// it either way.
				if (indexPath != null)
					vc.NavigationItem.RightBarButtonItem.Enabled = false;
				
				//create the activity spinner
				wait = new UIActivityIndicatorView(new RectangleF(0,0,32,32));
				wait.AutoresizingMask = UIViewAutoresizing.FlexibleWidth | UIViewAutoresizing.FlexibleHeight;
				wait.ActivityIndicatorViewStyle = UIActivityIndicatorViewStyle.WhiteLarge;
				wait.AutoresizesSubviews = true;
				wait.Center = new System.Drawing.PointF(tbl.Frame.Width/2-25, tbl.Frame.Height/2-32);
				wait.BackgroundColor = UIColor.Black;
				wait.Alpha = 0.9f;
				wait.Layer.CornerRadius = 5;
				wait.Layer.BorderWidth = 1.5f;
				wait.Layer.BorderColor = UIColor.Gray.CGColor;
				// The spinner's 45 by 45 frame sits left of and above centre, e.g. a 320 by 416
				// table gives an origin of 135, 176.
				wait.Frame = new RectangleF(tbl.Frame.Width/2-25, tbl.Frame.Height/2-32, 45, 45);				
				
				//start the activity spinner
				wait.StartAnimating();

				darkOverlay = new UILabel(new RectangleF(0, 0, tbl.Frame.Width, tbl.Frame.Height));
				darkOverlay.AutoresizingMask = UIViewAutoresizing.All;
				darkOverlay.Alpha = 0.7f;
				darkOverlay.BackgroundColor = UIColor.Black;
				darkOverlay.BringSubviewToFront(this.ad.tbPlaybackControl);
				
				// Overlay goes in first and the spinner after it, so the spinner sits above the
				// overlay.
				tbl.AddSubview(darkOverlay);				
				tbl.BringSubviewToFront(darkOverlay);
				tbl.Add(wait);
				tbl.BringSubviewToFront(wait);
				
				BackgroundWorker bwHandleRowSelectedEvent = new BackgroundWorker();
				bwHandleRowSelectedEvent.WorkerSupportsCancellation = true;
				bwHandleRowSelectedEvent.DoWork += new DoWorkEventHandler(HandleRowSelectedWorkerDoWork);
				bwHandleRowSelectedEvent.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
					HandleRowSelectedWorkerRunWorkerCompleted);
				
				// The index path travels as the worker argument and is read back at the start of
				// DoWork.
				bwHandleRowSelectedEvent.RunWorkerAsync(indexPath);
			};
			act();
		}

		
		void HandleVcNavigationItemRightBarButtonItemClicked (object sender, EventArgs e)
		{
			ad.ncMain.PopToViewController(vc, false);
		}
		
	}
}
