/*
 * Runs a music player client for a music server: at launch it builds every screen in code, loads
 * saved settings, accepted certificates and the last queue, and connects buttons, timers and
 * audio-session events to handlers. Browsing, search and random lists fetch NavItem lists through
 * subsonicService on BackgroundWorkers and show them in tables. The play and queue handlers turn
 * those lists into songQueue, capped at maxPlaylistLength. PlayTrack creates a StreamingPlayback,
 * stores it in currentSpb and feeds it on a worker, either from the cache folder or from
 * stream.view while the song is saved to the cache. npIndex, currentSong, currentSpb and
 * lastSeekPos are shared by the UI thread, the timers and the workers, and player events are
 * ignored unless they come from currentSpb. Play state, the queue and settings are saved when the
 * app enters the background and when it terminates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Timers;
using Melsarex.Utils;
using MonoTouch.AudioToolbox;
using MonoTouch.Dialog;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using System.Xml.Serialization;
using System.Xml.XPath;
using monotouch_favorites;
using surftrip.Service;

namespace zsubsonic
{
	// The name AppDelegate is referenced in the MainWindow.xib file.
	[Register("AppDelegate")]
	public partial class AppDelegate : UIApplicationDelegate
	{
		/// <summary>
		/// True only while the rating alert is on screen; RatingRequestAlertDelegate.Dismissed sets
		/// it back to false.
		/// </summary>
		internal bool showingRatingRequest;
		/// <summary>
		/// Set while a background prefetch runs, so PopulateQueue never starts a second prefetch
		/// before the first one's completion handler clears it.
		/// </summary>
		private bool downloading;
		/// <summary>
		/// Copied from settings by ApplySettings; while it is false, PopulateQueue returns at once
		/// and nothing is prefetched.
		/// </summary>
		private bool wifiQuickCache;
		private WillYouRateResponse willYouRate;
		/// <summary>
		/// Key under which the rating answer is stored; ShowRatingRequest reads it back with ".xml"
		/// appended.
		/// </summary>
		internal string RATING_REQUEST_STORAGE;
		private UIAlertView ratingRequestAlert;
		/// <summary>
		/// Days that must pass after the last "Later" answer before the rating alert may appear
		/// again.
		/// </summary>
		internal int ratingRequestIntervalDays;

		/// <summary>
		/// Held in a field so the alert's delegate stays referenced for as long as the alert is
		/// shown.
		/// </summary>
		internal GeneralAlertDelegate generalAlertRetainer;
		internal GeneralAlertDelegate sslErrorDelegate;
		internal bool sslErrorShowing;
		internal string breadcrumb;
		/// <summary>
		/// Upper bound on queue length and on search result count; LoadSettings keeps it between 25
		/// and 1000.
		/// </summary>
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
		internal System.Timers.Timer tmrSkip;
		internal PlayState currentPlayState;
		/// <summary>
		/// Result of the last streamed fetch: true only if DownloadSong read the whole song.
		/// </summary>
		private bool lastSongDownloadedCompletely;
		private System.Timers.Timer tmrSongTimer;
		internal NavItem currentSong;
		private RepeatMode repeatMode;
		private List<NavItem> artistsIndexNavItems;
		/// <summary>
		/// The play queue, indexed by npIndex. Several handlers replace the whole list instead of
		/// editing it, so no caller should keep a reference to an older list.
		/// </summary>
		internal List<NavItem> songQueue;
		internal List<NavItem> searchResult;
		internal List<NavItem> randPlaylistNavItem;
		private RandomPlaylistTableDelegate rptd;
		private RandomPlaylistTableViewDataSource rpds;
		private Settings settings;
		/// <summary>
		/// Row of the current song in songQueue, or -1 when there is none. It is volatile because
		/// timers and worker threads read it as well as the UI.
		/// </summary>
		internal volatile int npIndex;
		private BindingContext settingsContext;
		private DialogViewController dvcSettings;
		internal bool highlightCachedItems;
		internal bool headphoneControl;
		internal List<ViewControllerForList> navTables;
		/// <summary>
		/// Loaded at launch from acceptedCertificates.xml and extended by AcceptCertificate, which
		/// saves the list again after each addition.
		/// </summary>
		internal static List<SSLCertificate> acceptedCertificates;
		private UIAlertView alert;
		/// <summary>
		/// AcceptCertificate stores this value together with the current server's host.
		/// </summary>
		public static string lastCertRawDataString;
		private bool currentlyScrollingToRow;
		private bool pausedDueToStreamError;
		private bool pendingResume;
		private string leftPad;
		private System.Timers.Timer tmr;
		internal readonly string appName;
		internal UITabBarController tabBar;
		internal Settings.AvailableServers currentSS;
		internal NowPlayingTableViewDataSource tsource_np;
		internal NowPlayingTableDelegate tdelegate_np;
		/// <summary>
		/// While true, HandleSpbFinished does not move to another track. It is set before the queue
		/// is released on a server change, and SongQueuesRelease clears it again as its last step.
		/// </summary>
		internal bool emptyGuard;
		internal List<string> queries = new List<string>();
		internal RandomPlaylistController slc;
		/// <summary>
		/// The Children of this item are replaced by every random list that arrives.
		/// </summary>
		internal NavItem playlistNavItem = new NavItem("Random Playlist");
		internal SubsonicService subsonicService;
		internal MPMusicPlayerControllerDelegate mediaPlayerC;
		internal string repeatAlbumTitle;
		internal static string LiveStreamName = "Live Stream";

		/// <summary>
		/// Folder returned by Environment.SpecialFolder.Personal. Deserialize, Storage and the song
		/// cache folder are all rooted here.
		/// </summary>
		static string Documents
		{
			get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal); }
		}

		/// <summary>
		/// The random playlist screen: its table and its Get.
		/// </summary>
		internal class RandomPlaylistController : UIViewController
		{
			/// <summary>
			/// createRandomPlaylist runs the same handler as the Get button, so it reads the
			/// AppDelegate's genre, year and size fields.
			/// </summary>
			private AppDelegate ad;
			internal UITableView playQueueTableView;

			public RandomPlaylistController(AppDelegate ad)
			{
				this.ad = ad;
			}

			internal void createRandomPlaylist()
			{
				ad.HandleBtnGetRandomPlaylistTouchUpInside(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Runs before FinishedLaunching. npIndex starts at -1, meaning no current track. The
		/// colours are given as 0–1 fractions, so 60f/255f is about 0.235.
		/// </summary>
		public AppDelegate()
		{
			appName = "zsubsonic";
			RATING_REQUEST_STORAGE = "RatingRequest";
			ratingRequestIntervalDays = 7;
			songQueue = new List<NavItem>();
			searchResult = new List<NavItem>();
			currentSong = new NavItem();
			npIndex = -1;
			mediaPlayerC = new MPMusicPlayerControllerDelegate(this);
			colorCachedSong = UIColor.FromRGBA(60f/255f, 140f/255f, 60f/255f, 1.0f);
			colorDownloading = UIColor.FromRGBA(200f/255f, 160f/255f, 40f/255f, 1.0f);
		}

		public override bool FinishedLaunching(UIApplication app, NSDictionary options)
		{
			// Settings must be loaded and applied before any server request, because ApplySettings
			// sets server, username and password and builds subsonicService.
			settings = LoadSettings();
			ApplySettings();
			// A missing or unreadable certificate file gives an empty list rather than null, so
			// AcceptCertificate can always Add to it.
			acceptedCertificates = Deserialize<List<SSLCertificate>>("acceptedCertificates.xml") ?? new List<SSLCertificate>();
			// From here on, every HTTPS connection made through ServicePointManager is checked by
			// CustomCertificatePolicy, which is given this AppDelegate.
			ServicePointManager.CertificatePolicy = new CustomCertificatePolicy(this);
			window = new myWindow();

			tsource_np = new NowPlayingTableViewDataSource(this);
			tdelegate_np = new NowPlayingTableDelegate(this);
			vcNowPlaying = new UIViewController { Title = "Now Playing" };
			// Each control is created inside this call and assigned to its designer property in
			// the same expression, so the handlers can reach it later through that property.
			AddViews(vcNowPlaying, lblTrackTitle = new UILabel(), lblArtist = new UILabel(), lblAlbum = new UILabel(),
				lblTrackInfo = new UILabel(), lblTimeLeft = new UILabel(), sldSeek = new UISlider(),
				btnSkipPrevious = Button("Previous", HandleBtnSkipPreviousTouchUpInside), btnSkipNext = Button("Next", HandleBtnSkipNextTouchUpInside),
				btnFavorite2 = Button("Favorite", HandleBtnFavorite2TouchUpInside), imgFavorite2 = new UIImageView(UIImage.FromFile("Images/favorite.png")),
				tblQueue = new UITableView { DataSource = tsource_np, Delegate = tdelegate_np },
				toolbarQueue = Toolbar(btnEdit = Item("Edit", HandleBtnEditClicked), btnClearQueue = Item("Clear", HandleBtnClearQueueClicked)),
				tbPlaybackControl = Toolbar(btnPlay = Item("Play", HandleBtnPlayClicked), btnStop = Item("Stop", HandleBtnStopClicked),
					btnRepeat = Item("Repeat: none", HandleBtnRepeatClicked), btnShuffle = Item("Shuffle", HandleBtnShuffleClicked)));
			sldSeek.ValueChanged += HandleSldSeekValueChanged;
			sldSeek.TouchUpInside += HandleSldSeekTouchUpInside;
			// The favourite star stays hidden until UpdateNowPlaying2Title shows a song that is a
			// favourite.
			SetFavVisibility(false);

			srds = new SearchResultTableViewDataSource(this);
			srtd = new SearchResultTableDelegate(this);
			vcSearch = new UIViewController { Title = "Search" };
			AddViews(vcSearch, txtSearchArtist = Field("artist"), txtSearchAlbum = Field("album"), txtSearchSong = Field("song"),
				tblSearchResult = new UITableView { DataSource = srds, Delegate = srtd },
				Toolbar(btnPlayAllSearchResult = Item("Play all", HandleBtnPlayAllSearchResultClicked), btnQueueAll = Item("Queue all", HandleBtnQueueAllClicked)));
			// All three search fields share the same two handlers. Editing any field disables the
			// result buttons, and finishing any field runs one search built from all three.
			foreach (UITextField field in new[] { txtSearchArtist, txtSearchAlbum, txtSearchSong })
			{
				field.AllEditingEvents += HandleTxtSearchAlbumAllEditingEvents;
				field.EditingDidEnd += HandleTxtSearchAlbumEditingDidEnd;
			}

			rpds = new RandomPlaylistTableViewDataSource(this);
			rptd = new RandomPlaylistTableDelegate(this);
			vcRandomPlaylist = slc = new RandomPlaylistController(this) { Title = "Random Playlist" };
			AddViews(slc, txtGenre = Field("genre"), txtFromYear = Field("from year"), txtToYear = Field("to year"), txtListSize = Field("list size"),
				btnGetRandomPlaylist = Button("Get", HandleBtnGetRandomPlaylistTouchUpInside),
				tblRandomPlaylist = slc.playQueueTableView = new UITableView { DataSource = rpds, Delegate = rptd },
				Toolbar(btnPlayAllRandom = Item("Play all", HandleBtnPlayAllRandomClicked), btnQueueAllRandom = Item("Queue all", HandleBtnQueueAllRandomClicked)));
			// A default size of 10 lets Get work before the user types a size.
			txtListSize.Text = "10";

			// ncMain starts with a placeholder Artists screen; HandleBtnArtistsClicked replaces
			// its whole stack once the index arrives.
			ncMain = new UINavigationController(new UIViewController { Title = "Artists" }) { Title = "Browse" };
			ncMain.View.AddSubview(Toolbar(btnArtists = Item("Artists", HandleBtnArtistsClicked), btnPlaylists = Item("Playlists", HandleBtnPlaylistsClicked),
				Item("Random", delegate { ncMain.PushViewController(slc, true); }), btnSearch = Item("Search", HandleBtnSearchClicked),
				btnSettings = Item("Settings", HandleBtnSettingsClicked), btnShowPlaylist = Item("Queue", HandleBtnShowPlaylistClicked)));

			// Selecting index 1 opens the app on the Browse tab. Now Playing is index 0, which
			// SwitchView selects.
			tabBar = new UITabBarController { ViewControllers = new UIViewController[] { vcNowPlaying, ncMain }, SelectedIndex = 1 };
			window.RootViewController = tabBar;
			window.MakeKeyAndVisible();

			// The media playback category lets audio keep playing under the audio session.
			// Interruptions and route changes are routed to the pause and resume handlers below.
			AudioSession.Initialize();
			AudioSession.Category = AudioSessionCategory.MediaPlayback;
			AudioSession.SetActive(true);
			AudioSession.Interrupted += HandleAudioSessionInterrupted;
			AudioSession.Resumed += HandleAudioSessionResumed;
			AudioSession.AddListener(AudioSessionProperty.AudioRouteChange, AudioRouteChanged);
			app.BeginReceivingRemoteControlEvents();
			// The 500 ms song timer is created here but only started by HandleSpbPlaybackStarted.
			// It must exist before RestorePlayState runs, because PlayTrack calls Stop, and Stop
			// stops this timer.
			tmrSongTimer = new System.Timers.Timer(500);
			tmrSongTimer.Elapsed += delegate { SongTimerRoutine(); };
			// Every 10 seconds PopulateQueue checks whether the next songs should be prefetched.
			tmrDownload = new System.Timers.Timer(10000);
			tmrDownload.Elapsed += HandleTmrDownloadElapsed;
			tmrDownload.Start();

			// Restoring runs after the views and timers exist, because it writes labels and the
			// queue table and may start playback.
			RestorePlayState();
			// With no server URL, the user is sent to the settings screen instead of loading the
			// artist index.
			if (string.IsNullOrEmpty(Settings.Url))
			{
				generalAlertRetainer = new GeneralAlertDelegate(this, GeneralAlertDelegate.GeneralAlertType.SettingError);
				new UIAlertView("Setting Error", "No server is set up yet.", generalAlertRetainer, "Settings").Show();
			}
			else
				HandleBtnArtistsClicked(this, EventArgs.Empty);
			ShowRatingRequest();
			return true;
		}

		/// <summary>
		/// Views are added in the order given, so later views are drawn above earlier ones.
		/// </summary>
		static void AddViews(UIViewController vc, params UIView[] views)
		{
			foreach (UIView v in views)
				vc.View.AddSubview(v);
		}

		/// <summary>
		/// The title is set for the Normal state, and the handler is attached to TouchUpInside.
		/// </summary>
		static UIButton Button(string title, EventHandler handler)
		{
			UIButton b = new UIButton();
			b.SetTitle(title, UIControlState.Normal);
			b.TouchUpInside += handler;
			return b;
		}

		static UIBarButtonItem Item(string title, EventHandler handler)
		{
			return new UIBarButtonItem(title, UIBarButtonItemStyle.Bordered, handler);
		}

		static UITextField Field(string placeholder)
		{
			return new UITextField { Placeholder = placeholder };
		}

		static UIToolbar Toolbar(params UIBarButtonItem[] items)
		{
			return new UIToolbar { Items = items };
		}

		/// <summary>
		/// Returns null when the file is missing or fails to parse (the error is logged), so each
		/// caller must supply its own default, as the ?? and null checks do.
		/// </summary>
		static T Deserialize<T>(string file) where T : class
		{
			string path = Path.Combine(Documents, file);
			if (!File.Exists(path))
				return null;
			try
			{
				using (StreamReader reader = new StreamReader(path))
					return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
			}
			catch (Exception e)
			{
				Console.WriteLine("*** " + file + " : " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Takes the first saved Settings entry, or defaults when none is saved. It then fills
		/// empty server slots and clamps the playlist length.
		/// </summary>
		static Settings LoadSettings()
		{
			List<Settings> saved = Deserialize<List<Settings>>("Settings.xml");
			Settings s = saved != null && saved.Count > 0 ? saved[0] : new Settings { maxPlaylistLength = 100, songCache = 1, highlightCached = true, headphoneControl = true, saveTempPlaylist = true };
			// Each AvailableServers member name must match a Settings field that holds a
			// ServerSetting. Empty slots get a new ServerSetting so that ApplySettings can always
			// read the selected one.
			foreach (Settings.AvailableServers name in Enum.GetValues(typeof(Settings.AvailableServers)))
				if (typeof(Settings).GetField(name.ToString()).GetValue(s) == null)
					typeof(Settings).GetField(name.ToString()).SetValue(s, new ServerSetting());
			if (s.multiline1 == null)
				s.multiline1 = "";
			// Keeps the length in the range 25..1000: 10 becomes 25, 5000 becomes 1000, and 300
			// stays 300.
			s.maxPlaylistLength = Math.Max(25, Math.Min(1000, s.maxPlaylistLength));
			return s;
		}

		/// <summary>
		/// Copies the selected server's URL and credentials into the static Settings fields and
		/// into this object's own fields. It then builds a new SubsonicService, so every later
		/// request uses the new values.
		/// </summary>
		void ApplySettings()
		{
			ServerSetting selected = (ServerSetting)typeof(Settings).GetField(settings.SelectedServer.ToString()).GetValue(settings);
			currentSS = settings.SelectedServer;
			server = Settings.Url = selected.serverUrl;
			username = Settings.Username = selected.username;
			password = Settings.Password = selected.password;
			subsonicService = new SubsonicService(server, username, password);
			maxPlaylistLength = (int)settings.maxPlaylistLength;
			// The setting is in gigabytes and the field is in bytes: 1 gives 1,073,741,824, which
			// FreeSpace uses as the cache limit.
			songCache = (long)(settings.songCache * 1024 * 1024 * 1024);
			highlightCachedItems = settings.highlightCached;
			wifiQuickCache = settings.WiFiQuickCache;
			headphoneControl = settings.headphoneControl;
			varSaveTempPlaylist = settings.saveTempPlaylist;
		}

		/// <summary>
		/// Reads a Settings field by name, through reflection, from the running delegate's
		/// settings. The name must be an existing field that holds a non-null value, or this call
		/// throws.
		/// </summary>
		internal static string GetSetting(string name)
		{
			AppDelegate ad = (AppDelegate)UIApplication.SharedApplication.Delegate;
			return typeof(Settings).GetField(name).GetValue(ad.settings).ToString();
		}

		internal bool isWifiEnabled()
		{
			return Reachability.IsWiFiAvailable();
		}

		/// <summary>
		/// Does nothing while an SSL error alert is showing. The alert is built on the main thread
		/// because callers include worker threads such as PlaySongFromStream.
		/// </summary>
		internal void ShowConnectionError()
		{
			if (sslErrorShowing)
				return;
			InvokeOnMainThread(delegate {
				new UIAlertView("Connection Error", "The server can't be reached.", new accessoryClickMenu(this, currentSong, null, ListType.MusicIndex, null),
					"Skip for Now", "Reconnect", "Continue").Show();
			});
		}

		private void ShowRatingRequest()
		{
			RatingRequest request = Deserialize<RatingRequest>(RATING_REQUEST_STORAGE + ".xml");
			// On first run a Later answer is recorded with the current time, so the first prompt
			// comes ratingRequestIntervalDays later.
			if (request == null)
			{
				new Storage(Documents).SetValue(RATING_REQUEST_STORAGE, new RatingRequest { WillYouRate = WillYouRateResponse.Later, LastShown = DateTime.Now });
				return;
			}
			willYouRate = request.WillYouRate;
			// Prompts only while the stored answer is Later and enough days have passed. For
			// example, LastShown 3 days ago gives 3 < 7 and returns, while 8 days ago shows the
			// alert; Rated or Never stop all prompts.
			if (willYouRate != WillYouRateResponse.Later || (DateTime.Now - request.LastShown).TotalDays < ratingRequestIntervalDays)
				return;
			showingRatingRequest = true;
			ratingRequestAlert = new UIAlertView("Rate " + appName, "Would you rate " + appName + " in the App Store?", new RatingRequestAlertDelegate(this), "Later", "Yes", "Never");
			ratingRequestAlert.Show();
		}

		/// <summary>
		/// Maps the alert buttons to answers: index 0 (cancel) is Later, 1 is Yes, and 2 is Never.
		/// Each answer is stored with the current time, so Later restarts the waiting interval.
		/// </summary>
		private class RatingRequestAlertDelegate : UIAlertViewDelegate
		{
			private AppDelegate ad;

			public RatingRequestAlertDelegate(AppDelegate ad)
			{
				this.ad = ad;
			}

			void Answer(WillYouRateResponse response)
			{
				ad.willYouRate = response;
				new Storage(Documents).SetValue(ad.RATING_REQUEST_STORAGE, new RatingRequest { WillYouRate = response, LastShown = DateTime.Now });
			}

			public override void Clicked(UIAlertView alertview, int buttonIndex)
			{
				// Yes opens the store page first and then records the answer as Rated.
				if (buttonIndex == 1)
				{
					UIApplication.SharedApplication.OpenUrl(new NSUrl("itms-apps://itunes.apple.com/app/" + ad.appName));
					Answer(WillYouRateResponse.Rated);
				}
				else
					Answer(buttonIndex == 2 ? WillYouRateResponse.Never : WillYouRateResponse.Later);
			}

			public override void Canceled(UIAlertView alertView)
			{
				Answer(WillYouRateResponse.Later);
			}

			/// <summary>
			/// Runs for every button, so the flag is cleared however the alert was closed.
			/// </summary>
			public override void Dismissed(UIAlertView alertView, int buttonIndex)
			{
				ad.showingRatingRequest = false;
			}

			public override void Presented(UIAlertView alertView)
			{
			}
		}

		/// <summary>
		/// These values are stored in settings.playstate by SavePlayState and read back by
		/// RestorePlayState.
		/// </summary>
		public enum PlayState
		{
			Stopped = 0,
			Playing = 1,
			Paused = 2,
		}

		/// <summary>
		/// HandleBtnRepeatClicked cycles through these by value modulo 3 and shows the member name
		/// on the button, so renaming a member changes the button title.
		/// </summary>
		internal enum RepeatMode
		{
			none = 0,
			one = 1,
			all = 2,
		}

		/// <summary>
		/// SetButtonIcon shows "Play" and "Pause" for play and pause, and the member name for every
		/// other value.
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

		private System.Timers.Timer tmrDownload;

		/// <summary>
		/// Elapsed fires on a thread-pool thread, so PopulateQueue is moved to the main thread,
		/// where the UI handlers also change songQueue.
		/// </summary>
		private void HandleTmrDownloadElapsed(object sender, ElapsedEventArgs e)
		{
			InvokeOnMainThread(PopulateQueue);
		}

		/// <summary>
		/// With Wi-Fi quick cache on and Wi-Fi there, fetches the next songs of the queue that are
		/// not in the song cache yet.
		/// </summary>
		internal void PopulateQueue()
		{
			if (downloading || !wifiQuickCache || !isWifiEnabled())
				return;
			// Looks at most at the three rows after the current one and keeps the songs not yet
			// cached. With npIndex 4 it checks rows 5, 6 and 7; with npIndex -1 it checks rows 0
			// to 2.
			List<NavItem> next = songQueue.Skip(npIndex + 1).Take(3).Where(s => !s.IsDir && !File.Exists(CachePath(s))).ToList();
			if (next.Count == 0)
				return;
			// The flag is set before the worker starts and cleared in the completion handler,
			// which also reloads the queue table.
			downloading = true;
			BackgroundWorker bwDownload = new BackgroundWorker();
			bwDownload.DoWork += HandleBwDownloadWorkerDoWork;
			bwDownload.RunWorkerCompleted += HandleBwDownloadWorkerRunWorkerCompleted;
			// The worker gets its own list of songs rather than songQueue, so later edits to the
			// queue do not change what it fetches.
			bwDownload.RunWorkerAsync(next);
		}

		private void HandleBwDownloadWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			downloading = false;
			ReloadNowPlayingList(false);
		}

		/// <summary>
		/// Songs are fetched one after another. DownloadSong without a player writes to a ".part"
		/// file, so CacheColor shows the row as downloading; a failed fetch is logged inside
		/// DownloadSong and the loop moves on.
		/// </summary>
		private void HandleBwDownloadWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			foreach (NavItem song in (List<NavItem>)e.Argument)
			{
				SetDownloadingColor(song);
				DownloadSong(song, null);
				SetDoneDownloadingColor(song);
			}
		}

		#endregion music downloader

		#region event triggers

		private void HandleHackTimerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
		}

		/// <summary>
		/// Runs every 500 ms on the main thread. The position is lastSeekPos plus the player's
		/// CurrentTime, because a player started mid-song counts from its start point. A seek to 60
		/// plus 12.5 s played gives 72.5, shown as "1:12".
		/// </summary>
		void SongTimerRoutine()
		{
			InvokeOnMainThread(delegate {
				if (currentSpb == null)
					return;
				float position = lastSeekPos + (float)currentSpb.CurrentTime;
				// Math.Max(1, …) keeps the slider range non-zero when a song's Duration is 0.
				sldSeek.MaxValue = Math.Max(1, currentSong.Duration);
				sldSeek.Value = Math.Min(position, sldSeek.MaxValue);
				lblTimeLeft.Text = Time(position) + " / " + Time(currentSong.Duration);
			});
		}

		#endregion // event triggers

		#region state save/restore

		internal void RestorePlayState()
		{
			List<NavItem> queue = Deserialize<List<NavItem>>("TempPlaylist.xml");
			// The saved queue is used only when saving is enabled and the file was readable;
			// otherwise the empty queue from the constructor remains.
			if (varSaveTempPlaylist && queue != null)
				songQueue = queue;
			// The last track is found by Uid. A null Uid never matches, and when no row matches,
			// nothing is restored.
			int row = songQueue.FindIndex(s => s.Uid != null && s.Uid == settings.lastTrackUid);
			if (row < 0)
				return;
			// A stopped session gets its selection and labels back without a player. A paused
			// session is rebuilt with bufferAndWait, so it waits paused at playPosition, and a
			// playing session resumes playing from there.
			if (settings.playstate == PlayState.Stopped)
			{
				npIndex = row;
				currentSong = songQueue[row];
				UpdateNowPlaying2Title();
				RefreshPlayingNext();
			}
			else
				PlayTrack(row, 0, false, settings.playstate == PlayState.Paused, settings.playPosition);
		}


		/// <summary>
		/// The position uses the same formula as the song timer and is 0 when no player exists.
		/// </summary>
		internal void SavePlayState()
		{
			settings.playstate = currentPlayState;
			settings.playPosition = currentSpb == null ? 0 : lastSeekPos + (float)currentSpb.CurrentTime;
			settings.lastTrackUid = currentSong.Uid;
			SerializeToXML(new List<Settings> { settings }, "Settings.xml");
		}

		public override void DidEnterBackground(UIApplication application)
		{
			SavePlayState();
			SaveTempPlaylist();
		}

		internal void SaveTempPlaylist()
		{
			if (varSaveTempPlaylist)
				SerializeToXML(songQueue, "TempPlaylist.xml");
		}

		/// <summary>
		/// State is saved before Stop runs, because Stop(false) sets currentPlayState to Stopped
		/// and disposes currentSpb, which would record the session as stopped at 0.
		/// </summary>
		public override void WillTerminate(UIApplication application)
		{
			SavePlayState();
			SaveTempPlaylist();
			Stop(false);
		}

		/// <summary>
		/// The storage key is the file name without its extension, so "Settings.xml" becomes
		/// "Settings". The four overloads differ only in the type of value they store.
		/// </summary>
		internal static void SerializeToXML(List<Settings> list, string xmlFile)
		{
			new Storage(Documents).SetValue(Path.GetFileNameWithoutExtension(xmlFile), list);
		}

		internal static void SerializeToXML(List<NavItem> list, string xmlFile)
		{
			new Storage(Documents).SetValue(Path.GetFileNameWithoutExtension(xmlFile), list);
		}

		internal static void SerializeNavitemToXML(NavItem n, string xmlFile)
		{
			new Storage(Documents).SetValue(Path.GetFileNameWithoutExtension(xmlFile), n);
		}

		internal static void SerializeToXML(List<SSLCertificate> list, string xmlFile)
		{
			new Storage(Documents).SetValue(Path.GetFileNameWithoutExtension(xmlFile), list);
		}

		#endregion // state save/restore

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

		/// <summary>
		/// Does nothing before a random list has arrived. It copies at most maxPlaylistLength
		/// songs, so the random list itself stays unchanged for later taps.
		/// </summary>
		private void HandleBtnPlayAllRandomClicked(object sender, EventArgs e)
		{
			if (randPlaylistNavItem == null)
				return;
			songQueue = CollToList(randPlaylistNavItem, maxPlaylistLength);
			PlayTrack(0);
			SwitchView("NowPlayingView");
		}

		/// <summary>
		/// A missing list counts as empty. Each song goes through qAddToPlaylist, which trims the
		/// queue and refreshes the table once per song.
		/// </summary>
		private void HandleBtnQueueAllRandomClicked(object sender, EventArgs e)
		{
			foreach (NavItem song in randPlaylistNavItem ?? new List<NavItem>())
				qAddToPlaylist(song);
		}

		/// <summary>
		/// Builds the request from the form. Size 10, genre "Jazz" and from-year 1960 give
		/// "getRandomSongs.view?size=10&amp;genre=Jazz&amp;fromYear=1960".
		/// </summary>
		private void HandleBtnGetRandomPlaylistTouchUpInside(object sender, EventArgs e)
		{
			int size, fromYear, toYear;
			// A size that is not a number, or is below 1, shows a message and sends no request.
			if (!int.TryParse(txtListSize.Text, out size) || size < 1)
			{
				msg("The list size must be a number.");
				return;
			}
			string query = "getRandomSongs.view?size=" + size;
			if (txtGenre.Text != "")
				query += "&genre=" + Uri.EscapeDataString(txtGenre.Text);
			// Year fields that don't parse as integers are left out of the query without any
			// message.
			if (int.TryParse(txtFromYear.Text, out fromYear))
				query += "&fromYear=" + fromYear;
			if (int.TryParse(txtToYear.Text, out toYear))
				query += "&toYear=" + toYear;
			BackgroundWorker randomWorker = new BackgroundWorker();
			randomWorker.DoWork += HandleRandomPlaylistWorkerDoWork;
			randomWorker.RunWorkerCompleted += HandleRandomPlaylistWorkerRunWorkerCompleted;
			randomWorker.RunWorkerAsync(query);
		}

		private void HandleTxtGenreAllEditingEvents(object sender, EventArgs e)
		{
		}

		private void HandleTxtGenreEditingDidEnd(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// e.Result is read only when there is no error, because reading it after a failed DoWork
		/// throws.
		/// </summary>
		private void HandleRandomPlaylistWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				Log("*** random playlist : " + e.Error.Message);
				ShowConnectionError();
				return;
			}
			randPlaylistNavItem = (List<NavItem>)e.Result;
			// The same list object becomes the Children of playlistNavItem, so both always show
			// the same songs.
			playlistNavItem.Children = randPlaylistNavItem;
			tblRandomPlaylist.ReloadData();
		}

		private void HandleRandomPlaylistWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			e.Result = subsonicService.GetNavItems((string)e.Argument);
		}

		#endregion // random playlist

		#region Now playing screen 2

		/// <summary>
		/// Does nothing when the song has no Id. Otherwise it records the favourite with the song's
		/// cache path, shows the star and reloads the queue rows.
		/// </summary>
		private void HandleBtnFavorite2TouchUpInside(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(currentSong.Id))
				return;
			FavoritesHandler.addFavorite(CachePath(currentSong), currentSong.Id, currentSong.Title, currentSong.Artist, "1");
			SetFavVisibility(true);
			ReloadNowPlayingList(false);
		}

		/// <summary>
		/// While the slider is dragged, only the label follows it; the song is not moved until the
		/// finger lifts.
		/// </summary>
		private void HandleSldSeekValueChanged(object sender, EventArgs e)
		{
			lblTimeLeft.Text = Time(sldSeek.Value) + " / " + Time(currentSong.Duration);
		}

		/// <summary>
		/// Restarts the current row at the slider position and keeps the paused state. From the
		/// cache the file is entered proportionally, while PlaySongFromStream sets lastSeekPos to 0
		/// and starts a streamed song from its beginning.
		/// </summary>
		private void HandleSldSeekTouchUpInside(object sender, EventArgs e)
		{
			if (currentSpb != null)
				PlayTrack(npIndex, 0, false, currentSpb.Paused, sldSeek.Value);
		}

		#endregion // Now playing screen 2

		#region Search

		/// <summary>
		/// The result buttons stay disabled from the first edit until a search returns something.
		/// </summary>
		private void HandleTxtSearchAlbumAllEditingEvents(object sender, EventArgs e)
		{
			btnPlayAllSearchResult.Enabled = btnQueueAll.Enabled = false;
		}

		/// <summary>
		/// Builds one query from the non-empty fields. Artist "A B" with an empty album and title
		/// gives "search.view?artist=A%20B&amp;count=" followed by maxPlaylistLength.
		/// </summary>
		private void HandleTxtSearchAlbumEditingDidEnd(object sender, EventArgs e)
		{
			List<string> terms = new List<string>();
			if (txtSearchArtist.Text != "")
				terms.Add("artist=" + Uri.EscapeDataString(txtSearchArtist.Text));
			if (txtSearchAlbum.Text != "")
				terms.Add("album=" + Uri.EscapeDataString(txtSearchAlbum.Text));
			if (txtSearchSong.Text != "")
				terms.Add("title=" + Uri.EscapeDataString(txtSearchSong.Text));
			// Old results are cleared before the query runs. With all three fields empty, the list
			// stays empty and no request is made.
			searchResult = new List<NavItem>();
			tblSearchResult.ReloadData();
			if (terms.Count == 0)
				return;
			queries = new List<string> { "search.view?" + string.Join("&", terms) + "&count=" + maxPlaylistLength };
			BackgroundWorker searchWorker = new BackgroundWorker();
			searchWorker.DoWork += HandleSearchWorkerDoWork;
			searchWorker.RunWorkerCompleted += HandleSearchWorkerRunWorkerCompleted;
			searchWorker.RunWorkerAsync(queries[0]);
		}

		private void HandleSearchWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				Log("*** search : " + e.Error.Message);
				ShowConnectionError();
				return;
			}
			// The result buttons are enabled only when the search found at least one item.
			searchResult = (List<NavItem>)e.Result;
			btnPlayAllSearchResult.Enabled = btnQueueAll.Enabled = searchResult.Count > 0;
			tblSearchResult.ReloadData();
		}

		private void HandleSearchWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			e.Result = subsonicService.GetNavItems((string)e.Argument);
		}

		#endregion // Search

		#region Track info

		private void HandleBtnNowPlaying2TouchUpInside(object sender, EventArgs e)
		{
		}

		[Export("ShowHideInfo2Complete")]
		private void ShowHideInfo2Complete(NSString animationID, NSNumber finished)
		{
		}

		#endregion // Track Info

		#region Playlist queue

		private void HandleBtnShowPlaylistClicked(object sender, EventArgs e)
		{
			SwitchView("NowPlayingView");
		}

		#endregion //Playlist

		#region Now playing list

		/// <summary>
		/// Moved to the main thread because download workers and player events also call it.
		/// </summary>
		private void ReloadNowPlayingList(bool animateScroll)
		{
			InvokeOnMainThread(tblQueue.ReloadData);
		}

		/// <summary>
		/// Finds npIndex again from currentSong's position, since shuffling, trimming and removals
		/// can move the song. It scrolls only when the row is inside the queue.
		/// </summary>
		private void SelectPlayingTrack(bool animateScroll)
		{
			if (songQueue.Contains(currentSong))
				npIndex = songQueue.IndexOf(currentSong);
			if (npIndex >= 0 && npIndex < songQueue.Count)
				ScrollToRowAfter(animateScroll ? 300 : 0, npIndex);
		}

		/// <summary>
		/// When headphone control is on and the new route no longer starts with "Headphone", a
		/// playing song is toggled to paused.
		/// </summary>
		private void AudioRouteChanged(AudioSessionProperty prop, int size, IntPtr data)
		{
			if (headphoneControl && currentPlayState == PlayState.Playing && !AudioSession.AudioRoute.StartsWith("Headphone"))
				HandleBtnPlayClicked(this, EventArgs.Empty);
		}

		#endregion // now playing list

		#region control panel

		/// <summary>
		/// Restarts the current song when it is the first row or more than 3 s have played;
		/// otherwise it plays the row above. At row 4, 10 s in, row 4 restarts; 2 s in, row 3
		/// plays; at -1, row 0 plays.
		/// </summary>
		internal void HandleBtnSkipPreviousTouchUpInside(object sender, EventArgs e)
		{
			if (npIndex <= 0 || (currentSpb != null && lastSeekPos + currentSpb.CurrentTime > 3))
				PlayTrack(Math.Max(npIndex, 0));
			else
				PlayTrack(npIndex - 1);
		}

		/// <summary>
		/// At the end of the queue it wraps to row 0 only with repeat all; otherwise nothing
		/// happens.
		/// </summary>
		internal void HandleBtnSkipNextTouchUpInside(object sender, EventArgs e)
		{
			if (npIndex + 1 < songQueue.Count)
				PlayTrack(npIndex + 1);
			else if (repeatMode == RepeatMode.all && songQueue.Count > 0)
				PlayTrack(0);
		}

		/// <summary>
		/// Cycles none, then one, then all, then back to none.
		/// </summary>
		private void HandleBtnRepeatClicked(object sender, EventArgs e)
		{
			repeatMode = (RepeatMode)(((int)repeatMode + 1) % 3);
			btnRepeat.Title = "Repeat: " + repeatMode;
		}

		/// <summary>
		/// The current song moves to the top and the rest are shuffled; RefreshPlayingNext then
		/// redraws and reselects it.
		/// </summary>
		private void HandleBtnShuffleClicked(object sender, EventArgs e)
		{
			ShufflePlaylist(true);
			RefreshPlayingNext();
		}

		#endregion //control panel

		#region animations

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

		/// <summary>
		/// Deletes the cache files whose last write falls within the past 24 hours, then reloads
		/// the queue so the row colours update.
		/// </summary>
		public void ClearCache24()
		{
			foreach (FileInfo f in new DirectoryInfo(CacheFolder).GetFiles())
				if (f.LastWriteTimeUtc > DateTime.UtcNow.AddHours(-24))
					f.Delete();
			ReloadNowPlayingList(false);
		}

		/// <summary>
		/// BindingContext builds a form from the settings object. The Browse tab is selected so the
		/// pushed form is visible.
		/// </summary>
		internal void HandleBtnSettingsClicked(object sender, EventArgs e)
		{
			settingsContext = new BindingContext(this, settings, "Settings");
			dvcSettings = new DialogViewController(settingsContext.Root);
			dvcSettings.ViewDissapearing += HandleDvcSettingsViewDissapearing;
			tabBar.SelectedIndex = 1;
			ncMain.PushViewController(dvcSettings, true);
		}

		/// <summary>
		/// Fetch copies the form values into settings before they are saved and applied. The old
		/// server is read before ApplySettings overwrites it.
		/// </summary>
		private void HandleDvcSettingsViewDissapearing(object sender, EventArgs e)
		{
			settingsContext.Fetch();
			string oldServer = server;
			SerializeToXML(new List<Settings> { settings }, "Settings.xml");
			ApplySettings();
			if (server == oldServer)
				return;
			// When the server changed, emptyGuard keeps a finishing player from advancing while
			// the queue is released, and the artist index is then reloaded from the new server.
			emptyGuard = true;
			currentSong = new NavItem();
			SongQueuesRelease();
			HandleBtnArtistsClicked(this, e);
		}

		/// <summary>
		/// Deletes every file in the cache folder, then reloads the queue so the row colours
		/// update.
		/// </summary>
		public void ClearCache()
		{
			foreach (FileInfo f in new DirectoryInfo(CacheFolder).GetFiles())
				f.Delete();
			ReloadNowPlayingList(false);
		}

		/// <summary>
		/// Clears all favourites, hides the star and reloads the queue rows.
		/// </summary>
		public void ClearFavorites()
		{
			FavoritesHandler.clearFavorites();
			SetFavVisibility(false);
			ReloadNowPlayingList(false);
		}

		internal int minSongDelay;
		/// <summary>
		/// Cache limit in bytes, set by ApplySettings and read by FreeSpace.
		/// </summary>
		long songCache;
		int minFreeSpace;

		#endregion // Settings

		#region general

		/// <summary>
		/// Resumes only when the interruption itself paused the song; a song the user paused stays
		/// paused.
		/// </summary>
		private void HandleAudioSessionResumed(object sender, EventArgs e)
		{
			if (pausedByIncomingCall)
			{
				pausedByIncomingCall = false;
				HandleBtnPlayClicked(this, e);
			}
		}

		/// <summary>
		/// Pauses through the same toggle as the Play button and remembers that the interruption
		/// caused it.
		/// </summary>
		private void HandleAudioSessionInterrupted(object sender, EventArgs e)
		{
			if (currentPlayState == PlayState.Playing)
			{
				HandleBtnPlayClicked(this, e);
				pausedByIncomingCall = true;
			}
		}

		private void HandleBtnCancelNowPlayingActivityTouchUpInside(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Turns each result into songs, fetching directory contents from the server recursively,
		/// then trims the list to maxPlaylistLength, closes the search screen and plays row 0.
		/// </summary>
		private void HandleBtnPlayAllSearchResultClicked(object sender, EventArgs e)
		{
			songQueue = toSongQueue(searchResult.SelectMany(item => SongsOf(item)).ToList(), maxPlaylistLength);
			ncMain.DismissModalViewControllerAnimated(true);
			PlayTrack(0);
			SwitchView("NowPlayingView");
		}

		/// <summary>
		/// Each result is expanded to its songs and appended, and the queue is trimmed after each
		/// one.
		/// </summary>
		private void HandleBtnQueueAllClicked(object sender, EventArgs e)
		{
			foreach (NavItem item in searchResult)
				qAddToPlaylist(item);
		}

		/// <summary>
		/// Switches the queue table into and out of edit mode and labels the button to match.
		/// </summary>
		private void HandleBtnEditClicked(object sender, EventArgs e)
		{
			tblQueue.SetEditing(!tblQueue.Editing, true);
			btnEdit.Title = tblQueue.Editing ? "Done" : "Edit";
		}

		delegate void ScrollToRowAfterDelegate(int millisec, int row);
		/// <summary>
		/// millisec only decides whether the move is animated (above zero) or not; no delay is
		/// applied. The row is in section 0.
		/// </summary>
		private void ScrollToRowAfter(int millisec, int row)
		{
			InvokeOnMainThread(delegate {
				NSIndexPath path = NSIndexPath.FromRowSection(row, 0);
				tblQueue.SelectRow(path, millisec > 0, UITableViewScrollPosition.Middle);
				tblQueue.ScrollToRow(path, UITableViewScrollPosition.Middle, millisec > 0);
			});
		}

		private void SetFavVisibility(bool vis)
		{
			imgFavorite2.Hidden = !vis;
		}

		private void HandleBtnSearchClicked(object sender, EventArgs e)
		{
			ncMain.PresentModalViewController(vcSearch, true);
		}

		/// <summary>
		/// The playlist screen is built on a worker with "getPlaylists.view" and then replaces the
		/// browse stack. Errors are only logged.
		/// </summary>
		private void HandleBtnPlaylistsClicked(object sender, EventArgs e)
		{
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += HandleBtnPlaylistWorkerDoWork;
			worker.RunWorkerCompleted += HandleBtnPlaylistWorkerRunWorkerCompleted;
			worker.RunWorkerAsync();
		}

		private void HandleBtnPlaylistWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
				Console.WriteLine("*** playlists : " + e.Error.Message);
			else
				ncMain.ViewControllers = new UIViewController[] { (UIViewController)e.Result };
		}

		private void HandleBtnPlaylistWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			e.Result = new FavoritesViewController(this, "Playlists", "getPlaylists.view");
		}

		internal void HandleBtnStopClicked(object sender, EventArgs e)
		{
			Stop(false);
		}

		/// <summary>
		/// Always stops the song timer and disposes the current player.
		/// </summary>
		internal void Stop(bool anotherSongComingUp)
		{
			tmrSongTimer.Stop();
			if (currentSpb != null)
			{
				currentSpb.Dispose();
				currentSpb = null;
			}
			// When another song follows, the state, slider and button are left alone, because
			// PlayTrack sets them right afterwards.
			if (!anotherSongComingUp)
			{
				currentPlayState = PlayState.Stopped;
				currentSong.PlayState = PlayState.Stopped;
				lastSeekPos = 0;
				sldSeek.Value = 0;
				lblTimeLeft.Text = "";
				SetButtonIcon(btnPlay, icon.play);
			}
		}

		void SetButtonIcon(UIBarButtonItem b, icon i)
		{
			b.Title = i == icon.pause ? "Pause" : i == icon.play ? "Play" : i.ToString();
		}

		/// <summary>
		/// The confirmation delegate is kept in a field while the alert is shown.
		/// </summary>
		internal void HandleBtnClearQueueClicked(object sender, EventArgs e)
		{
			clearQueueConfirmation = new GeneralAlertDelegate(this, GeneralAlertDelegate.GeneralAlertType.ConfirmClearPlaylist);
			new UIAlertView("Clear Queue", "Remove every song from the queue?", clearQueueConfirmation, "No", "Yes").Show();
		}

		internal void HandleBtnPlayClicked(object sender, EventArgs e)
		{
			// With no player, playback starts at npIndex, or at row 0 when npIndex is -1.
			if (currentSpb == null)
			{
				PlayTrack(Math.Max(npIndex, 0));
				return;
			}
			if (currentSpb.Paused)
			{
				currentSpb.Play();
				currentPlayState = PlayState.Playing;
				SetButtonIcon(btnPlay, icon.pause);
			}
			else
			{
				currentSpb.Pause();
				currentPlayState = PlayState.Paused;
				SetButtonIcon(btnPlay, icon.play);
			}
			// The state is copied onto the song so its queue row can show it.
			currentSong.PlayState = currentPlayState;
		}

		/// <summary>
		/// The overloads fill in defaults one level at a time: bufferAndWait false, start position
		/// 0 and stopBeforePlay true.
		/// </summary>
		internal void PlayTrack(int trackRow, int delayMilliSec, bool pauseIfPlaying)
		{
			PlayTrack(trackRow, delayMilliSec, pauseIfPlaying, false);
		}

		internal void PlayTrack(int trackRow, int delayMilliSec, bool pauseIfPlaying, bool bufferAndWait)
		{
			PlayTrack(trackRow, delayMilliSec, pauseIfPlaying, bufferAndWait, 0f);
		}

		internal void PlayTrack(int trackRow, int delayMilliSec, bool pauseIfPlaying, bool bufferAndWait, float startPosition)
		{
			PlayTrack(trackRow, delayMilliSec, pauseIfPlaying, bufferAndWait, startPosition, true);
		}

		internal void PlayTrack(int trackRow, int delayMilliSec, bool pauseIfPlaying, bool bufferAndWait, float startPosition, bool stopBeforePlay)
		{
			// A row outside the queue, including any row of an empty queue, is ignored.
			if (trackRow < 0 || trackRow >= songQueue.Count)
				return;
			// Asking again for the row already loaded, with pauseIfPlaying set, just toggles
			// pause.
			if (pauseIfPlaying && currentSpb != null && trackRow == npIndex)
			{
				HandleBtnPlayClicked(this, EventArgs.Empty);
				return;
			}
			if (stopBeforePlay)
				Stop(true);
			npIndex = trackRow;
			currentSong = songQueue[trackRow];
			// With bufferAndWait the state is Paused and the player is paused before any bytes
			// arrive, so it buffers in silence until Play.
			currentPlayState = bufferAndWait ? PlayState.Paused : PlayState.Playing;
			currentSong.PlayState = currentPlayState;
			lastSeekPos = startPosition;
			StreamingPlayback spb = new StreamingPlayback();
			spb.Finished += HandleSpbFinished;
			spb.PlaybackStarted += HandleSpbPlaybackStarted;
			spb.MusicDecoded += HandleSpbMusicDecoded;
			spb.MusicBufferDepleted += HandleSpbMusicBufferDepleted;
			if (bufferAndWait)
				spb.Pause();
			// currentSpb is set before the worker starts, so events from earlier players fail
			// their spb == currentSpb checks.
			currentSpb = spb;
			SetButtonIcon(btnPlay, bufferAndWait ? icon.play : icon.pause);
			UpdateNowPlaying2Title();
			RefreshPlayingNext();
			BackgroundWorker playWorker = new BackgroundWorker();
			playWorker.DoWork += HandlePlayWorkerDoWork;
			// The worker reads its arguments by position: the player, the song and the delay in
			// milliseconds.
			playWorker.RunWorkerAsync(new object[] { spb, currentSong, delayMilliSec });
		}

		/// <summary>
		/// Sleeps for the delay, then sets the thread-static playing on this worker thread.
		/// getMusic and the PlaySongFrom methods then read this song even if currentSong changes in
		/// the meantime.
		/// </summary>
		private void HandlePlayWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			object[] args = (object[])e.Argument;
			System.Threading.Thread.Sleep((int)args[2]);
			playing = (NavItem)args[1];
			getMusic((System.ComponentModel.BackgroundWorker)sender, (StreamingPlayback)args[0]);
		}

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

		[Export("AlbumArtAnimationStopped")]
		private void AlbumArtAnimationStopped(MonoTouch.CoreAnimation.CAAnimation anim, bool finished)
		{
		}

		private void Log(string s)
		{
			Console.WriteLine(s);
		}

		/// <summary>
		/// Seconds into the song at which the current player started; SongTimerRoutine and
		/// SavePlayState add the player's own time to it.
		/// </summary>
		float lastSeekPos = 0.0f;

		/// <summary>
		/// Seeks by proportion: an 8,000,000-byte file with lastSeekPos 60 and Duration 240 starts
		/// at byte 2,000,000. Math.Min(1, …) caps a seek past the end at the file's length.
		/// </summary>
		private void PlaySongFromCache(System.ComponentModel.BackgroundWorker worker, StreamingPlayback spb)
		{
			NavItem song = playing;
			Log("*** playing from the song cache: " + song.Title);
			using (FileStream file = File.OpenRead(CachePath(song)))
			{
				if (lastSeekPos > 0 && song.Duration > 0)
					file.Position = (long)(file.Length * Math.Min(1, lastSeekPos / song.Duration));
				byte[] buffer = new byte[16384];
				int n;
				while ((n = file.Read(buffer, 0, buffer.Length)) > 0)
					spb.ParseBytes(buffer, n);
			}
			spb.FlushAndClose();
		}

		internal bool pausedByIncomingCall;

		/// <summary>
		/// Deletes the oldest cache files until the new song fits. With a 100 MB limit, 95 MB used
		/// and a 10 MB song, files are removed until at most 90 MB remain.
		/// </summary>
		private void FreeSpace(long space)
		{
			List<FileInfo> files = new DirectoryInfo(CacheFolder).GetFiles().OrderBy(f => f.LastWriteTimeUtc).ToList();
			long used = files.Sum(f => f.Length);
			foreach (FileInfo f in files)
			{
				if (used + space <= songCache)
					break;
				used -= f.Length;
				f.Delete();
			}
		}

		private void PlaySongFromStream(System.ComponentModel.BackgroundWorker worker, StreamingPlayback spb)
		{
			NavItem song = playing;
			Log("*** streaming: " + song.Title);
			// A streamed song always starts from its beginning, so lastSeekPos is reset and the
			// song timer counts from zero.
			lastSeekPos = 0;
			SetDownloadingColor(song);
			lastSongDownloadedCompletely = DownloadSong(song, spb);
			SetDoneDownloadingColor(song, true);
			// A complete fetch flushes the player. A failed one sets the stream-error flag, stops
			// playback on the main thread and shows the connection alert.
			if (lastSongDownloadedCompletely)
				spb.FlushAndClose();
			else
			{
				pausedDueToStreamError = true;
				InvokeOnMainThread(delegate { Stop(false); });
				ShowConnectionError();
			}
		}

		private void SetDownloadingColor(NavItem song)
		{
			ReloadNowPlayingList(false);
		}

		private void SetDoneDownloadingColor(NavItem song)
		{
			SetDoneDownloadingColor(song, false);
		}

		/// <summary>
		/// With confirmFileExists, the queue is reloaded only once the final cache file exists.
		/// </summary>
		private void SetDoneDownloadingColor(NavItem song, bool confirmFileExists)
		{
			if (!confirmFileExists || File.Exists(CachePath(song)))
				ReloadNowPlayingList(false);
		}

		/// <summary>
		/// The presence of the cache file decides whether the song is read locally or streamed.
		/// </summary>
		private void getMusic(System.ComponentModel.BackgroundWorker worker, StreamingPlayback spb)
		{
			if (File.Exists(CachePath(playing)))
				PlaySongFromCache(worker, spb);
			else
				PlaySongFromStream(worker, spb);
		}

		internal StreamingPlayback currentSpb = null;
		/// <summary>
		/// Thread-static, so each play worker sees only the song it was given, even when several
		/// workers run at once.
		/// </summary>
		[ThreadStatic]
		static NavItem playing;
		internal StreamingPlayback nextSpb = null;
		/// <summary>
		/// Row colours returned by CacheColor: green for a cached song and amber for one being
		/// fetched.
		/// </summary>
		internal UIColor colorCachedSong;
		internal UIColor colorDownloading;

		/// <summary>
		/// Shows a one-button alert with the app name as its title.
		/// </summary>
		private void msg(string m)
		{
			new UIAlertView(appName, m, new GeneralAlertDelegate(this, GeneralAlertDelegate.GeneralAlertType.General), "OK").Show();
		}

		private void UpdateNowPlaying2Title()
		{
			lblTrackTitle.Text = currentSong.Title;
			lblArtist.Text = currentSong.Artist;
			lblAlbum.Text = currentSong.Album;
			SetFavVisibility(FavoritesHandler.isFavorite(currentSong.Id));
			UpdateTrackInfo();
		}

		private void UpdateTrackInfo()
		{
			// Track 3, genre Rock, year 1999 and BitRate 320000 give "Track 3 - Rock 1999 - 320
			// kbps"; a song with no Id leaves the label blank.
			lblTrackInfo.Text = currentSong.Id == null ? "" : string.Format("Track {0} - {1} {2} - {3} kbps", currentSong.Track, currentSong.Genre, currentSong.Year, currentSong.BitRate / 1000);
		}

		internal List<UIButton> favButtons;

		/// <summary>
		/// Sorts by random keys. With currentSongOnTop the current song is taken out, then put back
		/// at row 0, so npIndex becomes 0, or -1 when the song is not in the queue.
		/// </summary>
		void ShufflePlaylist(bool currentSongOnTop)
		{
			Random random = new Random();
			List<NavItem> shuffled = songQueue.Where(s => !(currentSongOnTop && s == currentSong)).OrderBy(s => random.Next()).ToList();
			if (currentSongOnTop && songQueue.Contains(currentSong))
				shuffled.Insert(0, currentSong);
			songQueue = shuffled;
			npIndex = songQueue.IndexOf(currentSong);
		}

		private void HandleSpbMusicBufferDepleted(StreamingPlayback spb)
		{
			Log("*** the song's buffer ran dry, waiting for more of it");
		}

		/// <summary>
		/// After decoding, the rows are redrawn only once the final cache file for currentSong
		/// exists.
		/// </summary>
		private void HandleSpbMusicDecoded(StreamingPlayback spb)
		{
			SetDoneDownloadingColor(currentSong, true);
		}

		/// <summary>
		/// The timer starts only for the current player; a player that was already replaced is
		/// ignored.
		/// </summary>
		private void HandleSpbPlaybackStarted(StreamingPlayback spb)
		{
			InvokeOnMainThread(delegate {
				if (spb == currentSpb)
					tmrSongTimer.Start();
			});
		}

		internal void PlayTrack(int trackRow)
		{
			PlayTrack(trackRow, 0, false);
		}

		/// <summary>
		/// Ignores players that were replaced and anything during a queue release. Otherwise repeat
		/// one replays the row, then the next row plays, then repeat all wraps to row 0, and at the
		/// end playback stops.
		/// </summary>
		private void HandleSpbFinished(StreamingPlayback spb)
		{
			InvokeOnMainThread(delegate {
				if (spb != currentSpb || emptyGuard)
					return;
				if (repeatMode == RepeatMode.one)
					PlayTrack(npIndex);
				else if (npIndex + 1 < songQueue.Count)
					PlayTrack(npIndex + 1);
				else if (repeatMode == RepeatMode.all && songQueue.Count > 0)
					PlayTrack(0);
				else
					Stop(false);
			});
		}

		/// <summary>
		/// Queues the browse list on top (at most maxPlaylistLength of it, from its start or late
		/// enough to hold the row) and plays its row.
		/// </summary>
		internal void play(int row)
		{
			InvokeOnMainThread(delegate {
				ViewControllerForList list = ncMain.TopViewController as ViewControllerForList;
				// The queue is the browse list from row first onward. With maxPlaylistLength 100
				// and row 150, first is 51 and row 99 of the queue plays; row 10 gives first 0.
				// Without a list on top, the queue is kept and the row is played as given.
				int first = list == null ? 0 : Math.Max(0, row - maxPlaylistLength + 1);
				if (list != null)
					songQueue = toSongQueue(list.items.Skip(first).ToList(), maxPlaylistLength);
				PlayTrack(row - first);
			});
		}

		internal void SwitchView(string view)
		{
			// Only "NowPlayingView" is recognised; any other name does nothing.
			if (view == "NowPlayingView")
				InvokeOnMainThread(delegate {
					tabBar.SelectedIndex = 0;
					RefreshPlayingNext();
				});
		}

		internal List<NavItem> CollToList(List<NavItem> queue, int max)
		{
			// Returns a new list of at most max items, so the source list is left unchanged.
			return queue.Take(max).ToList();
		}

		internal static List<NavItem> toNavItems(List<NavItem> list)
		{
			return new List<NavItem>(list);
		}

		/// <summary>Cuts the queue to its first max entries.</summary>
		internal static List<NavItem> toSongQueue(List<NavItem> queue, int max)
		{
			// Trims in place, so the caller's list shrinks as well: 120 items with max 100 loses
			// items 100 to 119. qAddToPlaylist relies on this.
			if (queue.Count > max)
				queue.RemoveRange(max, queue.Count - max);
			return queue;
		}

		/// <summary>Keeps only the songs of the queue, at most max of them.</summary>
		internal static List<NavItem> toMusicQueue(List<NavItem> queue, int max)
		{
			// Directories are removed in place before trimming.
			queue.RemoveAll(n => n.IsDir);
			return toSongQueue(queue, max);
		}

		/// <summary>The item itself when it is a song; the songs under it, from the server, when it is a directory.</summary>
		internal List<NavItem> SongsOf(NavItem item)
		{
			if (!item.IsDir)
				return new List<NavItem> { item };
			// Playlists and directories are fetched with different queries. Each nested directory
			// costs one more server request, and the recursion goes as deep as the folders do.
			string query = item.IsPlaylist ? "getPlaylist.view?id=" : "getMusicDirectory.view?id=";
			return subsonicService.GetNavItems(query + item.Id).SelectMany(child => SongsOf(child)).ToList();
		}

		/// <summary>
		/// Appends the item's songs, trims the queue to its cap, redraws the table and lets
		/// PopulateQueue prefetch the new rows.
		/// </summary>
		internal void qAddToPlaylist(NavItem item)
		{
			songQueue.AddRange(SongsOf(item));
			toSongQueue(songQueue, maxPlaylistLength);
			RefreshPlayingNext();
			PopulateQueue();
		}

		/// <summary>
		/// Stops playback, empties the queue, clears the labels and table, and as its last step
		/// allows HandleSpbFinished to advance again.
		/// </summary>
		internal void SongQueuesRelease()
		{
			Stop(false);
			songQueue.Clear();
			npIndex = -1;
			UpdateNowPlaying2Title();
			RefreshPlayingNext();
			emptyGuard = false;
		}

		internal void RefreshPlayingNext()
		{
			ReloadNowPlayingList(false);
			SelectPlayingTrack(false);
		}

		internal string HandleSearchResult(UrlTarget target, string file, NSIndexPath path)
		{
			NavItem item = searchResult[path.Row];
			Console.WriteLine("*** " + target + " result of " + file + " : " + item.Title);
			// Returns the directory to open for this row: the item's own Id when it is a directory
			// or has no parent, and otherwise its parent's Id.
			return "getMusicDirectory.view?id=" + (item.IsDir || item.Parent == null ? item.Id : item.Parent.Id);
		}

		internal void getDetails(NavItem item, ItemDetails details)
		{
			details.Show(item);
		}

		internal void refreshLocalUrl(ListType listType)
		{
			// Reloads the playlist screen for playlists and the artist index for every other list
			// type.
			if (listType == ListType.Playlist)
				HandleBtnPlaylistsClicked(this, EventArgs.Empty);
			else
				HandleBtnArtistsClicked(this, EventArgs.Empty);
		}

		static string CacheFolder
		{
			get
			{
				string folder = Path.Combine(Documents, "cache");
				// The folder is created on every access if needed, so callers never meet a missing
				// directory.
				Directory.CreateDirectory(folder);
				return folder;
			}
		}

		internal string CachePath(NavItem song)
		{
			// The song's Id is the cache file name. In-progress fetches add ".part" or ".playing"
			// to it.
			return Path.Combine(CacheFolder, song.Id);
		}

		/// <summary>The colour of a row when highlightCachedItems: cached, being fetched, or none.</summary>
		internal UIColor CacheColor(NavItem item)
		{
			if (!highlightCachedItems || item.IsDir || string.IsNullOrEmpty(item.Id))
				return null;
			if (File.Exists(CachePath(item)))
				return colorCachedSong;
			// A ".part" or ".playing" file means a fetch is still running, so the row gets the
			// downloading colour.
			if (File.Exists(CachePath(item) + ".part") || File.Exists(CachePath(item) + ".playing"))
				return colorDownloading;
			return null;
		}

		/// <summary>
		/// Fetches the song (stream.view) into the song cache, handing each block to spb when there is
		/// one. False when the fetch failed.
		/// </summary>
		bool DownloadSong(NavItem song, StreamingPlayback spb)
		{
			// Room is made first, using the size the server reported for the song.
			FreeSpace(song.Size);
			string file = CachePath(song);
			// Background fetches write to ".part" and playback fetches to ".playing", so
			// CacheColor can show both as downloading.
			string part = file + (spb == null ? ".part" : ".playing");
			try
			{
				using (Stream stream = subsonicService.Open("stream.view?id=" + song.Id))
				using (FileStream output = File.Create(part))
				{
					byte[] buffer = new byte[16384];
					int n;
					while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
					{
						output.Write(buffer, 0, n);
						if (spb != null)
							spb.ParseBytes(buffer, n);
					}
				}
				// The temporary file becomes the cache file only after the whole stream was read,
				// so a cache file always holds a complete song. If another fetch finished first,
				// the temporary copy is dropped.
				if (File.Exists(file))
					File.Delete(part);
				else
					File.Move(part, file);
				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine("*** fetching " + song.Title + " : " + e.Message);
				// On any failure the partial file is removed and false is returned.
				File.Delete(part);
				return false;
			}
		}

		static string Time(double seconds)
		{
			// Formats whole minutes and zero-padded seconds: 125.7 gives "2:05" and 3725 gives
			// "62:05".
			return string.Format("{0}:{1:00}", (int)seconds / 60, (int)seconds % 60);
		}

		internal void MakeNextSpbCurrent(int nextSpbTrackRow)
		{
		}

		/// <summary>
		/// Builds the artist index screen on a worker with "getIndexes.view"; the completion
		/// handler installs it.
		/// </summary>
		internal void HandleBtnArtistsClicked(object sender, EventArgs e)
		{
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += HandleBtnArtistWorkerDoWork;
			worker.RunWorkerCompleted += HandleBtnArtistWorkerRunWorkerCompleted;
			worker.RunWorkerAsync();
		}

		private void HandleBtnArtistWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				Console.WriteLine("*** artists : " + e.Error.Message);
				return;
			}
			// The items are kept in artistsIndexNavItems and the screen replaces the whole browse
			// stack. Errors are only logged.
			FavoritesViewController list = (FavoritesViewController)e.Result;
			artistsIndexNavItems = list.items;
			ncMain.ViewControllers = new UIViewController[] { list };
		}

		private void HandleBtnArtistWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			e.Result = new FavoritesViewController(this, "Artists", "getIndexes.view");
		}
		#endregion

		public void DisplayCertificateDialog()
		{
		}

		internal void AcceptCertificate()
		{
			// Records the current server's host with the last certificate seen, saves the list and
			// reloads the artist index so the request runs again.
			acceptedCertificates.Add(new SSLCertificate { Host = new Uri(server).Host, RawDataString = lastCertRawDataString });
			SerializeToXML(acceptedCertificates, "acceptedCertificates.xml");
			HandleBtnArtistsClicked(this, EventArgs.Empty);
		}

		internal void HandleVcNavigationItemRightBarButtonItemClicked(object sender, EventArgs e)
		{
			// Opens the Now Playing tab and refreshes the queue table.
			SwitchView("NowPlayingView");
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
