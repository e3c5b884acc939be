using System;
using System.Collections.Generic;
using System.Timers;
using MonoTouch.AudioToolbox;
using MonoTouch.Dialog;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using System.Xml.Serialization;
using System.Xml.XPath;
using y = System.Drawing;

namespace zsubsonic
{
	// The name AppDelegate is referenced in the MainWindow.xib file.
	[Register("AppDelegate")]
	public partial class AppDelegate : UIApplicationDelegate
	{
		internal bool showingRatingRequest;
		private bool downloading;
		private bool wifiQuickCache;
		private WillYouRateResponse willYouRate;
		internal string RATING_REQUEST_STORAGE;
		private UIAlertView ratingRequestAlert;
		internal int ratingRequestIntervalDays;

		internal GeneralAlertDelegate generalAlertRetainer;
		internal GeneralAlertDelegate sslErrorDelegate;
		internal bool sslErrorShowing;
		internal string breadcrumb;
		internal int maxPlaylistLength;
		internal string server;
		internal string username;
		internal string password;
		internal string showingArtId;
		internal string serverVersion;
		private bool varSaveTempPlaylist;
		private System.ComponentModel.BackgroundWorker workingWorker;
		private SearchResultTableDelegate srtd;
		private SearchResultTableViewDataSource srds;
		internal GeneralAlertDelegate clearQueueConfirmation;
		/// <summary>
		/// This is a System.Timers.Timer, so its Elapsed handler runs on a thread-pool thread, not
		/// the UI thread. UIKit work in HandleTmrSkipElapsed must be marshalled back to the main
		/// thread.
		/// </summary>
		internal System.Timers.Timer tmrSkip;
		internal PlayState currentPlayState;
		private bool lastSongDownloadedCompletely;
		/// <summary>
		/// This System.Timers.Timer also raises Elapsed off the UI thread.
		/// </summary>
		private System.Timers.Timer tmrSongTimer;
		internal NavItem currentSong;
		private RepeatMode repeatMode;
		private List<NavItem> artistsIndexNavItems;
		internal List<NavItem> playlistQueue;
		internal List<NavItem> searchResult;
		internal List<NavItem> randomPlaylist;
		private RandomPlaylistTableDelegate rptd;
		private RandomPlaylistTableViewDataSource rpds;
		private Settings settings;
		/// <summary>
		/// The field is volatile so that a write on one thread, such as a BackgroundWorker or a
		/// timer thread, is seen by reads on another without a stale cached value. Volatile does
		/// not make compound updates such as an increment atomic.
		/// </summary>
		internal volatile int selectedQueueRow;
		private BindingContext settingsContext;
		private DialogViewController dvcSettings;
		internal bool highlightCachedItems;
		internal bool headphoneControl;
		internal List<ViewControllerForList> navTables;
		/// <summary>
		/// This list is static, so it is shared by every AppDelegate instance rather than held per
		/// instance.
		/// </summary>
		internal static List<SSLCertificate> acceptedCertificates;
		private UIAlertView alert;
		/// <summary>
		/// This field is public and static, so code outside this class can read and overwrite it at
		/// any time.
		/// </summary>
		public static string lastCertRawDataString;
		private bool currentlyScrollingToRow;
		private bool pausedDueToStreamError;
		private bool pendingResume;
		private string leftPad;
		/// <summary>
		/// Elapsed for this timer is handled by HandleTmrElapsed on a thread-pool thread.
		/// </summary>
		private System.Timers.Timer tmr;
		/// <summary>
		/// This field is readonly, so it can only be assigned in a field initializer or in the
		/// constructor.
		/// </summary>
		internal readonly string appName;

		public AppDelegate()
		{
		}

		private void ShowRatingRequest()
		{
		}

		/// <summary>
		/// This nested class holds an AppDelegate reference so that its alert callbacks can reach
		/// the app state.
		/// </summary>
		private class RatingRequestAlertDelegate : UIAlertViewDelegate
		{
			private AppDelegate ad;

			public RatingRequestAlertDelegate(AppDelegate ad)
			{
			}

			public override void Clicked(UIAlertView alertview, int buttonIndex)
			{
			}

			public override void Canceled(UIAlertView alertView)
			{
			}

			public override void Dismissed(UIAlertView alertView, int buttonIndex)
			{
			}

			public override void Presented(UIAlertView alertView)
			{
			}
		}

		/// <summary>
		/// Each member has an explicit number, so reordering the members keeps their integer
		/// values. Add new states with new numbers rather than renumbering.
		/// </summary>
		public enum PlayState
		{
			Stopped = 0,
			Playing = 1,
			Paused = 2,
		}

		/// <summary>
		/// Values are fixed explicitly: none is 0, one is 1 and all is 2. Any code that converts
		/// between ints and this enum depends on these numbers.
		/// </summary>
		internal enum RepeatMode
		{
			none = 0,
			one = 1,
			all = 2,
		}

		/// <summary>
		/// The numbers are explicit and contiguous from 0 to 8. Keep them unchanged if code indexes
		/// by the integer value of an icon.
		/// </summary>
		internal enum icon
		{
			play = 0,
			pause = 1,
			skipNext = 2,
			skipPrevious = 3,
			stop = 4,
			blank = 5,
			paused = 6,
			pause2 = 7,
			paused2 = 8,
		}

		#region music downloader

		/// <summary>
		/// This is a System.Timers.Timer, so HandleTmrDownloadElapsed runs on a thread-pool thread.
		/// </summary>
		private System.Timers.Timer tmrDownload;

		private void HandleTmrDownloadElapsed(object sender, ElapsedEventArgs e)
		{
		}

		private void HandleBwDownloadWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
		}

		private void HandleBwDownloadWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
		}

		#endregion music downloader

		#region event triggers

		private void HandleHackTimerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
		}

		void SongTimerRoutine()
		{
		}

		#endregion // event triggers

		#region state save/restore

		internal void RestorePlayState()
		{
		}


		internal void SavePlayState()
		{
		}

		public override void DidEnterBackground(UIApplication application)
		{
		}

		internal void SaveTempPlaylist()
		{
		}

		public override void WillTerminate(UIApplication application)
		{
		}

		internal static void SerializeToXML(List<Settings> list, string xmlFile)
		{
		}

		internal static void SerializeToXML(List<NavItem> list, string xmlFile)
		{
		}

		internal static void SerializeNavitemToXML(NavItem n, string xmlFile)
		{
		}

		internal static void SerializeToXML(List<SSLCertificate> list, string xmlFile)
		{
		}

		#endregion // state save/restore

		/// <summary>
		/// This flag is static and starts false. It keeps one value for the whole process rather
		/// than one per instance.
		/// </summary>
		internal static bool lastSslSucceeded = false;

		#region Animated views

		private void HandleTmrSkipElapsed(object sender, ElapsedEventArgs e)
		{
		}

		private void LoadImages()
		{
		}

		private void HandleBtnHideSongInfoTouchUpInside(object sender, EventArgs e)
		{
		}

		private void HandleBtnNowPlayingCoverTouchUpInside(object sender, EventArgs e)
		{
		}

		private void HandleBAllTouchEvents(object sender, EventArgs e)
		{
		}

		#endregion //animated views

		#region random playlist

		private void HandleBtnPlayAllRandomClicked(object sender, EventArgs e)
		{
		}

		private void HandleBtnQueueAllRandomClicked(object sender, EventArgs e)
		{
		}

		private void HandleBtnGetRandomPlaylistTouchUpInside(object sender, EventArgs e)
		{
		}

		private void HandleTxtGenreAllEditingEvents(object sender, EventArgs e)
		{
		}

		private void HandleTxtGenreEditingDidEnd(object sender, EventArgs e)
		{
		}

		private void HandleRandomPlaylistWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
		}

		private void HandleRandomPlaylistWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
		}

		#endregion // random playlist

		#region Now playing screen 2

		private void HandleBtnFavorite2TouchUpInside(object sender, EventArgs e)
		{
		}

		private void HandleSldSeekValueChanged(object sender, EventArgs e)
		{
		}

		private void HandleSldSeekTouchUpInside(object sender, EventArgs e)
		{
		}

		#endregion // Now playing screen 2

		#region Search

		private void HandleTxtSearchAlbumAllEditingEvents(object sender, EventArgs e)
		{
		}

		private void HandleTxtSearchAlbumEditingDidEnd(object sender, EventArgs e)
		{
		}

		private void HandleSearchWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
		}

		private void HandleSearchWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
		}

		#endregion // Search

		#region Track info

		private void HandleBtnNowPlaying2TouchUpInside(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The Export attribute publishes this method to Objective-C under the selector string
		/// given, so renaming the C# method is harmless, but changing the string breaks any
		/// animation set up with that selector name.
		/// </summary>
		[Export("ShowHideInfo2Complete")]
		private void ShowHideInfo2Complete(NSString animationID, NSNumber finished)
		{
		}

		#endregion // Track Info

		#region Playlist queue

		private void HandleBtnShowPlaylistClicked(object sender, EventArgs e)
		{
		}

		#endregion //Playlist

		#region Now playing list

		private void ReloadNowPlayingList(bool animateScroll)
		{
		}

		private void SelectPlayingTrack(bool animateScroll)
		{
		}

		private void AudioRouteChanged(AudioSessionProperty prop, int size, IntPtr data)
		{
		}

		#endregion // now playing list

		#region control panel

		internal void HandleBtnSkipPreviousTouchUpInside(object sender, EventArgs e)
		{
		}

		internal void HandleBtnSkipNextTouchUpInside(object sender, EventArgs e)
		{
		}

		private void HandleBtnRepeatClicked(object sender, EventArgs e)
		{
		}

		private void HandleBtnShuffleClicked(object sender, EventArgs e)
		{
		}

		#endregion //control panel

		#region animations

		/// <summary>
		/// These four Export selector strings are separate from the C# method names. Anything that
		/// registers them as animation-stop callbacks must use these exact strings.
		/// </summary>
		[Export("enlarge_album_art_stopped1")]
		void EnlargeAlbumArtStopped1(NSString animationID, NSNumber finished)
		{
		}

		[Export("enlarge_album_art_stopped2")]
		void EnlargeAlbumArtStopped2(NSString animationID, NSNumber finished)
		{
		}

		[Export("reset_album_art_stopped1")]
		void ResetAlbumArtStopped1(NSString animationID, NSNumber finished)
		{
		}

		[Export("reset_album_art_stopped2")]
		void ResetAlbumArtStopped2(NSString animationID, NSNumber finished)
		{
		}

		#endregion

		#region Settings

		public void ClearCache24()
		{
		}

		private void HandleBtnSettingsClicked(object sender, EventArgs e)
		{
		}

		private void HandleDvcSettingsViewDissapearing(object sender, EventArgs e)
		{
		}

		public void ClearCache()
		{
		}

		public void ClearFavorites()
		{
		}

		/// <summary>
		/// minSongDelay, songCache and minFreeSpace have no initializers, so they hold the default
		/// value 0 until assigned.
		/// </summary>
		internal int minSongDelay;
		long songCache;
		int minFreeSpace;

		#endregion // Settings

		#region general

		private void HandleAudioSessionResumed(object sender, EventArgs e)
		{
		}

		private void HandleAudioSessionInterrupted(object sender, EventArgs e)
		{
		}

		private void HandleBtnCancelNowPlayingActivityTouchUpInside(object sender, EventArgs e)
		{
		}

		private void HandleBtnPlayAllSearchResultClicked(object sender, EventArgs e)
		{
		}

		private void HandleBtnQueueAllClicked(object sender, EventArgs e)
		{
		}

		private void HandleBtnEditClicked(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// This delegate matches ScrollToRowAfter's signature, so the method can be invoked through
		/// it, for example to marshal the call onto another thread. The two signatures must stay
		/// identical.
		/// </summary>
		delegate void ScrollToRowAfterDelegate(int millisec, int row);
		private void ScrollToRowAfter(int millisec, int row)
		{
		}

		private void SetFavVisibility(bool vis)
		{
		}

		private void HandleBtnSearchClicked(object sender, EventArgs e)
		{
		}

		private void HandleBtnPlaylistsClicked(object sender, EventArgs e)
		{
		}

		private void HandleBtnPlaylistWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
		}

		private void HandleBtnPlaylistWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
		}

		internal void HandleBtnStopClicked(object sender, EventArgs e)
		{
		}

		internal void Stop(bool anotherSongComingUp)
		{
		}

		void SetButtonIcon(UIBarButtonItem b, icon i)
		{
		}

		internal void HandleBtnClearQueueClicked(object sender, EventArgs e)
		{
		}

		internal void HandleBtnPlayClicked(object sender, EventArgs e)
		{
		}

		internal void PlayTrack(int trackRow, int delayMilliSec, bool pauseIfPlaying)
		{
		}

		internal void PlayTrack(int trackRow, int delayMilliSec, bool pauseIfPlaying, bool bufferAndWait)
		{
		}

		internal void PlayTrack(int trackRow, int delayMilliSec, bool pauseIfPlaying, bool bufferAndWait, float startPosition)
		{
		}

		internal void PlayTrack(int trackRow, int delayMilliSec, bool pauseIfPlaying, bool bufferAndWait, float startPosition, bool stopBeforePlay)
		{
		}

		private void HandlePlayWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
		}

		/// <summary>
		/// This exported selector takes a CAAnimation and a bool, unlike the NSString/NSNumber pair
		/// used by the other animation callbacks. Its parameter list must match the callback it is
		/// registered for.
		/// </summary>
		[Export("ShowTrackInfoAnimationStopped")]
		private void ShowTrackInfoAnimationStopped(MonoTouch.CoreAnimation.CAAnimation anim, bool finished)
		{
		}

		private void HandleMusicPlayerWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
		}

		void UpdateAlbumArt()
		{
		}

		/// <summary>
		/// This uses the same CAAnimation/bool signature as ShowTrackInfoAnimationStopped. The
		/// selector string must stay in step with the code that registers it.
		/// </summary>
		[Export("AlbumArtAnimationStopped")]
		private void AlbumArtAnimationStopped(MonoTouch.CoreAnimation.CAAnimation anim, bool finished)
		{
		}

		private void w(string s)
		{
		}

		/// <summary>
		/// This starts at 0.0f, so a read before any seek sees the beginning of the track.
		/// </summary>
		float lastSeekPos = 0.0f;

		private void PlaySongFromCache(System.ComponentModel.BackgroundWorker worker, StreamingPlayback spb)
		{
		}

		internal bool pausedByIncomingCall;

		private void FreeSpace(long space)
		{
		}

		private void PlaySongFromStream(System.ComponentModel.BackgroundWorker worker, StreamingPlayback spb)
		{
		}

		private void SetDownloadingColor(NavItem song)
		{
		}

		private void SetDoneDownloadingColor(NavItem song)
		{
		}

		private void SetDoneDownloadingColor(NavItem song, bool confirmFileExists)
		{
		}

		private void getMusic(System.ComponentModel.BackgroundWorker worker, StreamingPlayback spb)
		{
		}

		/// <summary>
		/// This field and nextSpb both start null. Code that reads them must handle the case where
		/// no playback object exists yet.
		/// </summary>
		internal StreamingPlayback currentSpb = null;
		internal StreamingPlayback nextSpb = null;
		internal UIColor colorCachedSong;
		internal UIColor colorDownloading;

		private void msg(string m)
		{
		}

		private void UpdateNowPlaying2Title()
		{
		}

		private void UpdateTrackInfo()
		{
		}

		internal List<UIButton> favButtons;

		void ShufflePlaylist(bool currentSongOnTop)
		{
		}

		private void HandleSpbMusicBufferDepleted(StreamingPlayback spb)
		{
		}

		private void HandleSpbMusicDecoded(StreamingPlayback spb)
		{
		}

		private void HandleSpbPlaybackStarted(StreamingPlayback spb)
		{
		}

		private void PlayTrack(int trackRow)
		{
		}

		private void HandleSpbFinished(StreamingPlayback spb)
		{
		}

		internal void MakeNextSpbCurrent(int nextSpbTrackRow)
		{
		}

		private void HandleBtnArtistsClicked(object sender, EventArgs e)
		{
		}

		private void HandleBtnArtistWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
		}

		private void HandleBtnArtistWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
		}
		#endregion

		public void DisplayCertificateDialog()
		{
		}

		private void HandleVcNavigationItemRightBarButtonItemClicked(object sender, EventArgs e)
		{
		}

		#region timer channel

		public override void OnActivated(UIApplication application)
		{
		}

		public override void ReceiveMemoryWarning(UIApplication application)
		{
		}

		#endregion

		internal void BeginMath()
		{
		}

		private void HandleTmrElapsed(object sender, ElapsedEventArgs e)
		{
		}

		#region timer calcs


		internal void DoMath()
		{
		}

		#endregion
	}
}
