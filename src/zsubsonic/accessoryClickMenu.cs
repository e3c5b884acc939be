/*
 * Acts on answers to the Options, Connection Error and Certificate Alert dialogs.
 * accessoryClickMenu dispatches Options buttons by title, and offers its full action set only when
 * Wi-Fi is enabled. Play and both shuffle choices go through QueueItems, which runs a
 * BackgroundWorker under a NonBlockingDialog to build ad.songQueue, then starts track 0 and shows
 * the Now Playing view. Settings.DoShuffle carries the Shuffle choice into the worker and is
 * cleared when the worker completes. GeneralAlertDelegate reacts to other alerts by type, and
 * SSLCertificate is the host and raw-data pair that CustomCertificatePolicy matches.
 */
using MonoTouch.UIKit;
using MonoTouch.Dialog;
using MonoTouch.Foundation;
using System;
using System.Linq;
using Melsarex.Utils;
using MonoTouch.MediaPlayer;
using Melsarex;
using surftrip.Service;

namespace zsubsonic
{
	internal class accessoryClickMenu: UIAlertViewDelegate {
		#region privatedeclarations
		AppDelegate ad;
		UITableView tblQueue;
		NavItem currentNavItem;
		bool limitMessageShownAlready;
		UIViewController vc;
		UITableView tbl;
		UIActivityIndicatorView wait;
		UILabel darkOverlay;
		ListType musicListType;
		bool processedIndex;
		NSIndexPath indexPath;
		bool shuffle;
		
		UIAlertView alert;
		internal GeneralAlertDelegate sslErrorDelegate;
		#endregion

		#region constructor
		public accessoryClickMenu (AppDelegate ad, NavItem currentNavItem, UIViewController vc, ListType mlt, NSIndexPath indexPath) {
			this.ad = ad;
			this.currentNavItem = currentNavItem;
			this.vc = vc;
			// tbl and tblQueue both point at the play queue table, which RemoveFromPlaylist
			// reloads.
			tblQueue = ad.slc.playQueueTableView;
			tbl = tblQueue;
			this.musicListType = mlt;
			this.indexPath = indexPath;
		}

		#endregion
		public override void Clicked(UIAlertView alertview, int buttonIndex) {
			if (buttonIndex == -1)
				return;
			// Dispatch is by alert title, so only "Options" and "Connection Error" alerts are
			// acted on here.
			switch (alertview.Title){
			case "Options":
				// Lets each instance act on at most one Options answer;
				// RandomPlaylistTableDelegate creates a fresh menu for each tap.
				if (!processedIndex) {
					processedIndex = true;
					
					// Without Wi-Fi, the Add, Rescan, delete and remove titles fall through
					// unhandled.
					if (ad.isWifiEnabled()) {
					switch (alertview.ButtonTitle(buttonIndex)) {
						case "Details":
							Logger.Log("Details");

							var dvc = new ItemDetails(ad);
							ad.ncMain.PushViewController(dvc, true);
							ad.getDetails(currentNavItem, dvc);
							break;	
						case "Add":
							AddSongsToPlaylist(currentNavItem);	
							break;	
						case "Play":
							Logger.Log("Play");
							QueueItems(false);
							break;	
						case "Shuffle":
							Logger.Log("Shuffle");
							// Shuffle reaches the same result as Play Shuffled by another route:
							// QueueItems ORs this flag with its argument, so both shuffle.
							Settings.DoShuffle = true;
							QueueItems(false);
							break;
						case "Play Shuffled":
							Logger.Log("Play Shuffled");
							QueueItems(true);		
							break;	
						case "Rescan":
							Logger.Log("Rescan song data");
							ad.subsonicService.doRefreshMetaData(ad);
							break;	
						case "CancelRescan":
							Logger.Log("Cancel Rescan song data");
							ad.subsonicService.doCancelRefreshMetaData();
							break;	
						case "DeleteSong":
							Logger.Log("Delete the Song!");
							FileManager.deleteSingleFile(ad, currentNavItem);
							break;
						case "RemoveFromPlaylist":
							Logger.Log("Remove from Playlist!");
							PlaylistRemover pr = new PlaylistRemover(this.ad, (item,e)=>{
									Logger.Log("Remove from remote playlist Callback Triggered");
								});
							// Removes the entry at this row position from the parent playlist by
							// Id, and the callback only logs. Local data is then refreshed, the
							// queue table reloaded and the random playlist rebuilt.
							pr.modifyPlaylist(this.currentNavItem.Parent.Id, this.indexPath.Row);
							ad.refreshLocalUrl(this.musicListType);
							tbl.ReloadData();
							ad.slc.createRandomPlaylist();
							break;
					}
					}
					else
					{
						switch (alertview.ButtonTitle(buttonIndex)) {
							case "Details":
								Logger.Log("Details");

								var dvc = new ItemDetails(ad);
								ad.ncMain.PushViewController(dvc, true);
								ad.getDetails(currentNavItem, dvc);
								break;	
							case "Play":
								Logger.Log("Play");
								QueueItems(false);
								break;	
							case "Shuffle":
								Logger.Log("Shuffle");
								Settings.DoShuffle = true;
								QueueItems(false);
								break;
							case "Play Shuffled":
								Logger.Log("Play Shuffled");
								QueueItems(true);		
								break;	
						default:
							break;
						}
					}
						
				}
				break;		
			case "Connection Error":
				switch (alertview.ButtonTitle(buttonIndex)){
					case "Reconnect":				
						// Reconnect and Continue rebuild the service from the stored Settings only
						// if none exists; Reconnect then calls the artists button handler.
						if(this.ad.subsonicService == null)
							ad.subsonicService = new SubsonicService(Settings.Url, Settings.Username, Settings.Password);	
						ad.HandleBtnArtistsClicked(this, EventArgs.Empty);
						break;
					case "Continue":
						if(this.ad.subsonicService == null)
							ad.subsonicService = new SubsonicService(Settings.Url, Settings.Username, Settings.Password);	
						break;
					case "Skip for Now":	
						if(this.ad.subsonicService == null)
							ad.subsonicService = null;	
						break;
					default:
						if(this.ad.subsonicService == null)
							ad.subsonicService = null;	
						break;
				}

				break; 
			}
		}

		private void QueueItems(bool play){
			// A true argument or a pending Shuffle choice gives a shuffled queue.
			shuffle = play || Settings.DoShuffle;
			var workerQueueItems = new System.ComponentModel.BackgroundWorker();
			workerQueueItems.WorkerSupportsCancellation = true;
			workerQueueItems.WorkerReportsProgress = true;
			workerQueueItems.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerQueueItems_DoWork);
			workerQueueItems.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerQueueItems_RunWorkerCompleted);
			NonBlockingDialog ndialogQueueItems;
			
			// The dialog's total is the playlist's child count for Playlist menus and the tapped
			// item's child count otherwise.
			if (musicListType != ListType.Playlist){
				ndialogQueueItems = new NonBlockingDialog(currentNavItem.Children.Count, currentNavItem.Name, "Processing", workerQueueItems);
			} else {
				ndialogQueueItems = new NonBlockingDialog(ad.playlistNavItem.Children.Count, currentNavItem.Name, "Processing", workerQueueItems);
			}
	        // The end handler drops the local references to the dialog and the worker.
	        ndialogQueueItems.doProcess(new DialogEndedHandler((e)=>{
				ndialogQueueItems = null;
				workerQueueItems = null;
			}));
			ad.mediaPlayerC.mymp.RepeatMode = MPMusicRepeatMode.None;
		}
		// This event occurs when the background worker is started by the RunWorkerAsync method.
		private void workerQueueItems_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			var songs = musicListType == ListType.Playlist ? ad.playlistNavItem.Children : ad.SongsOf(currentNavItem);
			if (shuffle) {
				var random = new Random();
				// Each song gets a random sort key from a single Random instance; for example,
				// keys 7, 2 and 9 for A, B and C give the order B, A, C.
				songs = songs.OrderBy(s => random.Next()).ToList();
			}
			// A copy of the list goes to toSongQueue together with ad.maxPlaylistLength, and the
			// count of the resulting queue is reported as progress.
			ad.songQueue = AppDelegate.toSongQueue(new System.Collections.Generic.List<NavItem>(songs), ad.maxPlaylistLength);
			((System.ComponentModel.BackgroundWorker)sender).ReportProgress(ad.songQueue.Count);
		}
		
		//Event raised when the WorkerAsync has finished processing.
		private void workerQueueItems_RunWorkerCompleted (object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Cleared before the error check, so a failed run does not leave the next Play
			// shuffled.
			Settings.DoShuffle = false;
			if (e.Error != null) {
				Logger.LogError(e.Error);
				return;
			}
			ad.PlayTrack(0);
			ad.SwitchView("NowPlayingView");
		}
		
		private void QueueItems2()
		{
		}

	public void DisplayCertificateDialog()
	{
		// The SSLError type makes the answer clear ad.sslErrorShowing and accept the certificate
		// on Yes.
		GeneralAlertDelegate alertSSL = new GeneralAlertDelegate(ad, GeneralAlertDelegate.GeneralAlertType.SSLError);
		UIAlertView alert = new UIAlertView(
                	"Certificate Alert", 
                	"Server is Untrusted - Allow this Certificate?", 
                	alertSSL,
                	"Yes",
                	"No");
			alert.Show();
	}
		
	private void AddSongsToPlaylist(NavItem navItem) 
	{	
		ad.qAddToPlaylist(navItem);
	}
	}
	
	public class SSLCertificate {
		public string Host, RawDataString;
	}

	internal class GeneralAlertDelegate : UIAlertViewDelegate {
		private GeneralAlertType _alertType;
		private AppDelegate ad;
		public string Tag1;
		public string Tag2;
		public string Tag3;

		public GeneralAlertDelegate() {
		}

		public GeneralAlertDelegate(AppDelegate ad, GeneralAlertType alertType) {
			this.ad = ad;
			this._alertType = alertType;
		}

		public override void WillPresent(UIAlertView alertView) {
		}

		public override void Clicked(UIAlertView alertview, int buttonIndex) {
			// Matching is by button title; for SettingError and ConnectionError any button runs
			// the handler, and General does nothing.
			bool yes = alertview.ButtonTitle(buttonIndex) == "Yes";
			switch (_alertType) {
			case GeneralAlertType.SettingError:
				ad.HandleBtnSettingsClicked(this, EventArgs.Empty);
				break;
			case GeneralAlertType.ConnectionError:
				ad.HandleBtnArtistsClicked(this, EventArgs.Empty);
				break;
			case GeneralAlertType.SSLError:
				ad.sslErrorShowing = false;
				if (yes)
					ad.AcceptCertificate();
				break;
			case GeneralAlertType.ConfirmClearPlaylist:
				// A confirmed clear sets the guard flag, replaces the current song with an empty
				// NavItem, then releases the queues.
				if (yes) {
					ad.emptyGuard = true;
					ad.currentSong = new NavItem();
					ad.SongQueuesRelease();
				}
				break;
			}
		}

		public enum GeneralAlertType {
			General,
			ConnectionError,
			SettingError,
			SSLError,
			ConfirmClearPlaylist
		}
	}
}
