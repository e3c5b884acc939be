/*
 * Delegate for the search results table, plus the nested accessoryClickMenu that drives Play and
 * Queue alerts elsewhere. Selecting a result dismisses the modal on the second tab's navigation
 * controller and, for each file in ad.queries, turns the result into a FavoritesViewController on
 * that stack. accessoryClickMenu either puts an item's songs at the front of the queue and plays
 * them, or adds it to the playlist and finds the current song again, and it dresses each alert it
 * presents with title and artist labels and a small table.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;

using MonoTouch.Dialog;
using MonoTouch.UIKit;
using MonoTouch.Foundation;

using monotouch_favorites;

namespace zsubsonic
{	
	internal class SearchResultTableDelegate : UITableViewDelegate
	{
		protected UINavigationController nc;
		protected AppDelegate ad;
		protected UITableView tblQueue;
		protected UIAlertView alert;

		public SearchResultTableDelegate (AppDelegate ad)
			: base()
		{
			this.ad = ad;
		}
		
		/// <summary>
		/// Does nothing, so search rows have no accessory action.
		/// </summary>
		public override void AccessoryButtonTapped (UITableView tableView, NSIndexPath indexPath)
		{				
		}	

		public override void RowSelected (UITableView tableView, NSIndexPath indexPath)
		{
			Action act = delegate
			{
				ad.currentSS = (Settings.AvailableServers)Enum.Parse(typeof(Settings.AvailableServers),AppDelegate.GetSetting("SelectedServer"));
				
				Console.WriteLine("*** indexPath is: " + indexPath.Row);
				
				// as gives null if the second tab is not a UINavigationController, and the next
				// line then throws.
				UINavigationController browseDefaultController = ad.tabBar.ViewControllers[1] as UINavigationController;
				
				browseDefaultController.DismissModalViewControllerAnimated(true);

				// for each query item ... 
				foreach (string file in ad.queries)
				{
					// Each pass pops the top controller and pushes a new one without animation, so
					// the last query decides what is shown; an empty ad.queries changes nothing.
					string HandledResultFile = ad.HandleSearchResult(UrlTarget.Search, file, indexPath);
					browseDefaultController.PopViewControllerAnimated(false);
					browseDefaultController.PushViewController(new FavoritesViewController(ad, "search", HandledResultFile), false);					
				}
			};
			act();		
		}
		
		#region accessoryClickMenu
			
			#region UIAlertViewDelegate

				internal class accessoryClickMenu : UIAlertViewDelegate
				{
					private AppDelegate ad;
					internal UITableView tblQueue = new UITableView();
					/// <summary>
					/// Shared by every instance: the alert most recently presented by any menu, set
					/// in WillPresent.
					/// </summary>
					static UIAlertView shown;
					private NavItem currentNavItem;

					public accessoryClickMenu(AppDelegate ad, NavItem currentNavItem)				
					{
						this.ad = ad;
						this.currentNavItem = currentNavItem;
					}
					
					/// <summary>
					/// Play and Queue map to 0 and 1; 3 empties the queue, with emptyGuard set and
					/// a blank current song; 2 and other indexes do nothing.
					/// </summary>
					public override void Clicked (UIAlertView alertview, int buttonIndex)
					{
						switch(buttonIndex)
						{
							case 0:
								QueueItems(true);
								break;
							case 1:
								QueueItems(false);
								break;
							case 2:
								// related
								break;
							case 3:
								ad.emptyGuard = true;
								ad.currentSong = new NavItem();
								ad.SongQueuesRelease();
								break;
							default :
								return;
						}
					}

					/// <summary>
					/// Does nothing until some menu has presented an alert.
					/// </summary>
					internal void DismissWithClickedButtonIndex(int index, bool animated)
					{
						if (shown != null)
							shown.DismissWithClickedButtonIndex(index, animated);
					}

					private void QueueItems(bool play)
					{			
						// Play puts the item's songs before the whole queue, so PlayTrack(0) below
						// starts with the first of them.
						if (play)
							ad.songQueue.InsertRange(0, ad.SongsOf(currentNavItem));
						else
							ad.qAddToPlaylist(currentNavItem);
						AppDelegate.toSongQueue(ad.songQueue, ad.maxPlaylistLength);
						UINavigationController browseDefaultController = ad.tabBar.ViewControllers[1] as UINavigationController;
						browseDefaultController.DismissModalViewControllerAnimated(true);
						AppDelegate.toMusicQueue(ad.songQueue, ad.maxPlaylistLength);
						
						if (!play)
						{
							Console.WriteLine("QueueingItems: ad.songQueue.count is : " + ad.songQueue.Count);							
							Console.WriteLine("QueueingItems: ad.currentSong : " + ad.currentSong.Title);
							
							// Finds the first queue entry whose Uid matches the current song's,
							// and only when that song's Title and Id are not the empty string;
							// with no match i ends at Count and npIndex becomes -1.
							int i=0;
							while (i < ad.songQueue.Count)
							{
								if (ad.songQueue.ElementAt(i).Uid == ad.currentSong.Uid && ad.currentSong.Title != "" && ad.currentSong.Id != "")
								{
									Console.WriteLine("QueueingItems : matched current song");
									break;
								}
								i++;
							}
							
							if (ad.songQueue.Count > 0 && i < ad.songQueue.Count)
							{
								ad.npIndex = i;
							}
							else
								ad.npIndex = -1;
						}
						else
						{
							ad.PlayTrack(0);
						}
						
						ad.RefreshPlayingNext();
					}
					
					public override void WillPresent (UIAlertView alertView)
					{			
						Console.WriteLine("*** WillPresentAlert ***");
						shown = alertView;
						
						// Layout: title label at 8, 48 sized 260 by 50, artist label at 16, 83
						// sized 244 by 47, and the queue table below it at y 130, sized 258 by 90.
						UILabel lblAlertTitle = new UILabel(new RectangleF(8, 48, 260, 50));
						// Titles over 24 characters use a smaller two-line font, cut at the tail.
						if (currentNavItem.Title.Length > 24)
						{
							lblAlertTitle.Font = UIFont.BoldSystemFontOfSize(11);
							lblAlertTitle.Text = currentNavItem.Title;
							lblAlertTitle.LineBreakMode = UILineBreakMode.TailTruncation;
							lblAlertTitle.Lines = 2;
						}
						else
						{						
							// The pattern is leading digits, one or more dots, hyphens or
							// underscores, then whitespace.
							bool hasTrackNum = Regex.IsMatch(currentNavItem.Title, @"^(\d+)(\.|\-|_)+\s");
							
							lblAlertTitle.Font = UIFont.BoldSystemFontOfSize(16);
							
							if (hasTrackNum)
							{
								// Drops the track number: "03. Hey-Jude" gives "Hey-Jude".
								lblAlertTitle.Text = Regex.Replace(currentNavItem.Title, @"^(\d+)(\.|\-|_)+\s", "");
							}
							else
								lblAlertTitle.Text = currentNavItem.Title;
						}
						lblAlertTitle.TextAlignment = UITextAlignment.Left;
						lblAlertTitle.BackgroundColor = UIColor.Clear;
						lblAlertTitle.TextColor = UIColor.FromRGBA(50f/255f, 100f/255f, 150f/255f, 1.0f);
						
						alertView.AddSubview(lblAlertTitle);
						
						UILabel lblAlertArtist = new UILabel(new RectangleF(16, 83, 244, 47));
						// This test uses less than 24 where the title used more than 24, so a
						// title of exactly 24 characters gets the 16 point title and the 8 point
						// artist text.
						if (currentNavItem.Title.Length < 24)
						{
							lblAlertArtist.Font = UIFont.BoldSystemFontOfSize(12);
							lblAlertArtist.Text = currentNavItem.Artist;
							lblAlertArtist.LineBreakMode = UILineBreakMode.TailTruncation;
							lblAlertArtist.Lines = 1;
						}
						else
						{							
							bool hasTrackNum = Regex.IsMatch(currentNavItem.Title, @"^(\d+)(\.|\-|_)+\s");
							
							lblAlertArtist.Font = UIFont.BoldSystemFontOfSize(8);
							
							if (hasTrackNum)
							{
								lblAlertArtist.Text = currentNavItem.Title;
								lblAlertArtist.LineBreakMode = UILineBreakMode.TailTruncation;
								lblAlertArtist.Lines = 2;
							}
							else
							{
								// Without a track number the artist label shows album and title
								// joined by a colon, wrapped by character.
								lblAlertArtist.Text = currentNavItem.Album + " : " + currentNavItem.Title;
								lblAlertArtist.LineBreakMode = UILineBreakMode.CharacterWrap;
								lblAlertArtist.Lines = 2;
							}
						}
						lblAlertArtist.TextAlignment = UITextAlignment.Left;
						lblAlertArtist.BackgroundColor = UIColor.Clear;
						lblAlertArtist.TextColor = UIColor.FromRGBA(50f/255f, 100f/255f, 200f/255f, 1.0f);
						
						alertView.AddSubview(lblAlertArtist);
						
						this.tblQueue = new UITableView(new RectangleF(10, lblAlertArtist.Frame.Bottom, 258, 90));
						this.tblQueue.BackgroundColor = UIColor.Clear;
						this.tblQueue.SeparatorColor = UIColor.FromRGBA(0, 0, 0, 0.5f);
						
						CustomSearchResultsQueueModalDataSource tsource = new CustomSearchResultsQueueModalDataSource();
						CustomSearchResultsQueueModalDelegate tdelegate = new CustomSearchResultsQueueModalDelegate();
						
						this.tblQueue.Source   = tsource;
						this.tblQueue.Delegate = tdelegate;
						alertView.Add(this.tblQueue);

						// A one-shot 100 ms System.Timers.Timer brings the table to the front;
						// Elapsed runs off the main thread, so the work goes through
						// InvokeOnMainThread.
						NSAction act = delegate
						{
							alertView.BringSubviewToFront(tblQueue);
						};
						
						System.Timers.Timer tmrDelayedAction = new System.Timers.Timer(100);
						tmrDelayedAction.AutoReset = false;
						tmrDelayedAction.Enabled = true;
						tmrDelayedAction.Elapsed += delegate
						{
							InvokeOnMainThread(act);
						};
					}
				}
				
				#endregion		
				
			#endregion
			
	}	
}
