namespace zsubsonic
{
	public partial class AppDelegate
	{
		private myWindow __mt_window;
		private MonoTouch.UIKit.UIViewController __mt_vcNowPlaying;
		private MonoTouch.UIKit.UINavigationController __mt_ncMain;
		private MonoTouch.UIKit.UITableView __mt_tblQueue;
		private MonoTouch.UIKit.UIImageView __mt_imgNowPlayingCover;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnPlay;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnArtists;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnPlaylists;
		private MonoTouch.UIKit.UILabel __mt_lblTimeLeft;
		private MonoTouch.UIKit.UILabel __mt_lblTrackTitle;
		private MonoTouch.UIKit.UILabel __mt_lblAlbum;
		private MonoTouch.UIKit.UILabel __mt_lblArtist;
		private MonoTouch.UIKit.UILabel __mt_lblTrackInfo;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnStop;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnSearch;
		private MonoTouch.UIKit.UIViewController __mt_vcSearch;
		private MonoTouch.UIKit.UITableView __mt_tblSearchResult;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnQueueAll;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnEdit;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnClearQueue;
		private MonoTouch.UIKit.UIToolbar __mt_tbPlaybackControl;
		private MonoTouch.UIKit.UIActivityIndicatorView __mt_waitIconMain;
		private MonoTouch.UIKit.UILabel __mt_lblTimeLabel;
		private MonoTouch.UIKit.UIView __mt_vwQueueAndControls;
		private MonoTouch.UIKit.UINavigationItem __mt_navheaderNowPlaying;
		private MonoTouch.UIKit.UIToolbar __mt_toolbarQueue;
		private MonoTouch.UIKit.UILabel __mt_darkOverlayMain;
		private MonoTouch.UIKit.UILabel __mt_lblWatermark;
		private MonoTouch.UIKit.UIActivityIndicatorView __mt_waitSearch;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnPlayAllSearchResult;
		private MonoTouch.UIKit.UIButton __mt_btnCancelNowPlayingActivity;
		private MonoTouch.UIKit.UIImageView __mt_imgWatermark;
		private MonoTouch.UIKit.UIScrollView __mt_scrollviewTitleTrack;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnSettings;
		private MonoTouch.UIKit.UIButton __mt_btnNowPlayingCover;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnRepeat;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnShuffle;
		private MonoTouch.UIKit.UILabel __mt_lblNowPlayingOverlay;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnShowPlaylist;
		private MonoTouch.UIKit.UIImageView __mt_imgNowPlaying2;
		private MonoTouch.UIKit.UIButton __mt_btnSkipNext;
		private MonoTouch.UIKit.UIButton __mt_btnSkipPrevious;
		private MonoTouch.UIKit.UIButton __mt_btnPause2;
		private MonoTouch.UIKit.UIViewController __mt_vcNowPlaying2;
		private MonoTouch.UIKit.UIImageView __mt_imgNowPlaying2Reflection;
		private MonoTouch.UIKit.UIView __mt_vwSeek;
		private MonoTouch.UIKit.UIButton __mt_btnRepeat2;
		private MonoTouch.UIKit.UIButton __mt_btnShuffle2;
		private MonoTouch.UIKit.UILabel __mt_lblRemainingTime2;
		private MonoTouch.UIKit.UILabel __mt_lblSongTime2;
		private MonoTouch.UIKit.UISlider __mt_sldSeek;
		private MonoTouch.UIKit.UIButton __mt_btnNowPlaying2;
		private MonoTouch.UIKit.UILabel __mt_lblAlbum2;
		private MonoTouch.UIKit.UILabel __mt_lblArtist2;
		private MonoTouch.UIKit.UILabel __mt_lblBitrate2;
		private MonoTouch.UIKit.UILabel __mt_lblGenre2;
		private MonoTouch.UIKit.UILabel __mt_lblYear2;
		private MonoTouch.UIKit.UITextField __mt_txtSearchAlbum;
		private MonoTouch.UIKit.UITextField __mt_txtSearchArtist;
		private MonoTouch.UIKit.UITextField __mt_txtSearchSong;
		private MonoTouch.UIKit.UILabel __mt_lblTitle2;
		private MonoTouch.UIKit.UIScrollView __mt_svAlbum2;
		private MonoTouch.UIKit.UIScrollView __mt_svArtist2;
		private MonoTouch.UIKit.UIScrollView __mt_svGenre2;
		private MonoTouch.UIKit.UIScrollView __mt_svTitle2;
		private MonoTouch.UIKit.UILabel __mt_lblTotalTime2;
		private MonoTouch.UIKit.UIView __mt_vwTrackInfo;
		private MonoTouch.UIKit.UIImageView __mt_imgFavorite2;
		private MonoTouch.UIKit.UIButton __mt_btnFavorite2;
		private MonoTouch.UIKit.UILabel __mt_lblTrack2;
		private MonoTouch.UIKit.UINavigationBar __mt_navBarNowPlaying2;
		private MonoTouch.UIKit.UINavigationItem __mt_navItemNowPlaying2;
		private MonoTouch.UIKit.UITableView __mt_tblRandomPlaylist;
		private MonoTouch.UIKit.UITextField __mt_txtFromYear;
		private MonoTouch.UIKit.UITextField __mt_txtGenre;
		private MonoTouch.UIKit.UITextField __mt_txtListSize;
		private MonoTouch.UIKit.UITextField __mt_txtToYear;
		private MonoTouch.UIKit.UIActivityIndicatorView __mt_waitRandomPlaylist;
		private MonoTouch.UIKit.UIViewController __mt_vcRandomPlaylist;
		private MonoTouch.UIKit.UIButton __mt_btnGetRandomPlaylist;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnPlayAllRandom;
		private MonoTouch.UIKit.UIBarButtonItem __mt_btnQueueAllRandom;
		private MonoTouch.UIKit.UIButton __mt_btnHideSongInfo;
		private MonoTouch.UIKit.UILabel __mt_lblBuffer;
		private MonoTouch.UIKit.UILabel __mt_lblNextBuffer;
		private MonoTouch.UIKit.UIView __mt_vwInfo2;
		private MonoTouch.UIKit.UIImageView __mt_imgReflectionEffect;

		[MonoTouch.Foundation.Connect("window")]
		internal myWindow window {
			get { return __mt_window; }
			set {
				__mt_window = value;
			}
		}

		[MonoTouch.Foundation.Connect("vcNowPlaying")]
		private MonoTouch.UIKit.UIViewController vcNowPlaying {
			get { return __mt_vcNowPlaying; }
			set {
				__mt_vcNowPlaying = value;
			}
		}

		[MonoTouch.Foundation.Connect("ncMain")]
		internal MonoTouch.UIKit.UINavigationController ncMain {
			get { return __mt_ncMain; }
			set {
				__mt_ncMain = value;
			}
		}

		[MonoTouch.Foundation.Connect("tblQueue")]
		private MonoTouch.UIKit.UITableView tblQueue {
			get { return __mt_tblQueue; }
			set {
				__mt_tblQueue = value;
			}
		}

		[MonoTouch.Foundation.Connect("imgNowPlayingCover")]
		private MonoTouch.UIKit.UIImageView imgNowPlayingCover {
			get { return __mt_imgNowPlayingCover; }
			set {
				__mt_imgNowPlayingCover = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnPlay")]
		private MonoTouch.UIKit.UIBarButtonItem btnPlay {
			get { return __mt_btnPlay; }
			set {
				__mt_btnPlay = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnArtists")]
		private MonoTouch.UIKit.UIBarButtonItem btnArtists {
			get { return __mt_btnArtists; }
			set {
				__mt_btnArtists = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnPlaylists")]
		private MonoTouch.UIKit.UIBarButtonItem btnPlaylists {
			get { return __mt_btnPlaylists; }
			set {
				__mt_btnPlaylists = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblTimeLeft")]
		private MonoTouch.UIKit.UILabel lblTimeLeft {
			get { return __mt_lblTimeLeft; }
			set {
				__mt_lblTimeLeft = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblTrackTitle")]
		private MonoTouch.UIKit.UILabel lblTrackTitle {
			get { return __mt_lblTrackTitle; }
			set {
				__mt_lblTrackTitle = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblAlbum")]
		private MonoTouch.UIKit.UILabel lblAlbum {
			get { return __mt_lblAlbum; }
			set {
				__mt_lblAlbum = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblArtist")]
		private MonoTouch.UIKit.UILabel lblArtist {
			get { return __mt_lblArtist; }
			set {
				__mt_lblArtist = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblTrackInfo")]
		private MonoTouch.UIKit.UILabel lblTrackInfo {
			get { return __mt_lblTrackInfo; }
			set {
				__mt_lblTrackInfo = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnStop")]
		private MonoTouch.UIKit.UIBarButtonItem btnStop {
			get { return __mt_btnStop; }
			set {
				__mt_btnStop = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnSearch")]
		private MonoTouch.UIKit.UIBarButtonItem btnSearch {
			get { return __mt_btnSearch; }
			set {
				__mt_btnSearch = value;
			}
		}

		[MonoTouch.Foundation.Connect("vcSearch")]
		private MonoTouch.UIKit.UIViewController vcSearch {
			get { return __mt_vcSearch; }
			set {
				__mt_vcSearch = value;
			}
		}

		[MonoTouch.Foundation.Connect("tblSearchResult")]
		private MonoTouch.UIKit.UITableView tblSearchResult {
			get { return __mt_tblSearchResult; }
			set {
				__mt_tblSearchResult = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnQueueAll")]
		private MonoTouch.UIKit.UIBarButtonItem btnQueueAll {
			get { return __mt_btnQueueAll; }
			set {
				__mt_btnQueueAll = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnEdit")]
		private MonoTouch.UIKit.UIBarButtonItem btnEdit {
			get { return __mt_btnEdit; }
			set {
				__mt_btnEdit = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnClearQueue")]
		private MonoTouch.UIKit.UIBarButtonItem btnClearQueue {
			get { return __mt_btnClearQueue; }
			set {
				__mt_btnClearQueue = value;
			}
		}

		[MonoTouch.Foundation.Connect("tbPlaybackControl")]
		internal MonoTouch.UIKit.UIToolbar tbPlaybackControl {
			get { return __mt_tbPlaybackControl; }
			set {
				__mt_tbPlaybackControl = value;
			}
		}

		[MonoTouch.Foundation.Connect("waitIconMain")]
		private MonoTouch.UIKit.UIActivityIndicatorView waitIconMain {
			get { return __mt_waitIconMain; }
			set {
				__mt_waitIconMain = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblTimeLabel")]
		private MonoTouch.UIKit.UILabel lblTimeLabel {
			get { return __mt_lblTimeLabel; }
			set {
				__mt_lblTimeLabel = value;
			}
		}

		[MonoTouch.Foundation.Connect("vwQueueAndControls")]
		private MonoTouch.UIKit.UIView vwQueueAndControls {
			get { return __mt_vwQueueAndControls; }
			set {
				__mt_vwQueueAndControls = value;
			}
		}

		[MonoTouch.Foundation.Connect("navheaderNowPlaying")]
		private MonoTouch.UIKit.UINavigationItem navheaderNowPlaying {
			get { return __mt_navheaderNowPlaying; }
			set {
				__mt_navheaderNowPlaying = value;
			}
		}

		[MonoTouch.Foundation.Connect("toolbarQueue")]
		private MonoTouch.UIKit.UIToolbar toolbarQueue {
			get { return __mt_toolbarQueue; }
			set {
				__mt_toolbarQueue = value;
			}
		}

		[MonoTouch.Foundation.Connect("darkOverlayMain")]
		private MonoTouch.UIKit.UILabel darkOverlayMain {
			get { return __mt_darkOverlayMain; }
			set {
				__mt_darkOverlayMain = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblWatermark")]
		private MonoTouch.UIKit.UILabel lblWatermark {
			get { return __mt_lblWatermark; }
			set {
				__mt_lblWatermark = value;
			}
		}

		[MonoTouch.Foundation.Connect("waitSearch")]
		private MonoTouch.UIKit.UIActivityIndicatorView waitSearch {
			get { return __mt_waitSearch; }
			set {
				__mt_waitSearch = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnPlayAllSearchResult")]
		private MonoTouch.UIKit.UIBarButtonItem btnPlayAllSearchResult {
			get { return __mt_btnPlayAllSearchResult; }
			set {
				__mt_btnPlayAllSearchResult = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnCancelNowPlayingActivity")]
		private MonoTouch.UIKit.UIButton btnCancelNowPlayingActivity {
			get { return __mt_btnCancelNowPlayingActivity; }
			set {
				__mt_btnCancelNowPlayingActivity = value;
			}
		}

		[MonoTouch.Foundation.Connect("imgWatermark")]
		private MonoTouch.UIKit.UIImageView imgWatermark {
			get { return __mt_imgWatermark; }
			set {
				__mt_imgWatermark = value;
			}
		}

		[MonoTouch.Foundation.Connect("scrollviewTitleTrack")]
		private MonoTouch.UIKit.UIScrollView scrollviewTitleTrack {
			get { return __mt_scrollviewTitleTrack; }
			set {
				__mt_scrollviewTitleTrack = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnSettings")]
		private MonoTouch.UIKit.UIBarButtonItem btnSettings {
			get { return __mt_btnSettings; }
			set {
				__mt_btnSettings = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnNowPlayingCover")]
		private MonoTouch.UIKit.UIButton btnNowPlayingCover {
			get { return __mt_btnNowPlayingCover; }
			set {
				__mt_btnNowPlayingCover = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnRepeat")]
		private MonoTouch.UIKit.UIBarButtonItem btnRepeat {
			get { return __mt_btnRepeat; }
			set {
				__mt_btnRepeat = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnShuffle")]
		private MonoTouch.UIKit.UIBarButtonItem btnShuffle {
			get { return __mt_btnShuffle; }
			set {
				__mt_btnShuffle = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblNowPlayingOverlay")]
		private MonoTouch.UIKit.UILabel lblNowPlayingOverlay {
			get { return __mt_lblNowPlayingOverlay; }
			set {
				__mt_lblNowPlayingOverlay = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnShowPlaylist")]
		private MonoTouch.UIKit.UIBarButtonItem btnShowPlaylist {
			get { return __mt_btnShowPlaylist; }
			set {
				__mt_btnShowPlaylist = value;
			}
		}

		[MonoTouch.Foundation.Connect("imgNowPlaying2")]
		private MonoTouch.UIKit.UIImageView imgNowPlaying2 {
			get { return __mt_imgNowPlaying2; }
			set {
				__mt_imgNowPlaying2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnSkipNext")]
		private MonoTouch.UIKit.UIButton btnSkipNext {
			get { return __mt_btnSkipNext; }
			set {
				__mt_btnSkipNext = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnSkipPrevious")]
		private MonoTouch.UIKit.UIButton btnSkipPrevious {
			get { return __mt_btnSkipPrevious; }
			set {
				__mt_btnSkipPrevious = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnPause2")]
		private MonoTouch.UIKit.UIButton btnPause2 {
			get { return __mt_btnPause2; }
			set {
				__mt_btnPause2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("vcNowPlaying2")]
		private MonoTouch.UIKit.UIViewController vcNowPlaying2 {
			get { return __mt_vcNowPlaying2; }
			set {
				__mt_vcNowPlaying2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("imgNowPlaying2Reflection")]
		private MonoTouch.UIKit.UIImageView imgNowPlaying2Reflection {
			get { return __mt_imgNowPlaying2Reflection; }
			set {
				__mt_imgNowPlaying2Reflection = value;
			}
		}

		[MonoTouch.Foundation.Connect("vwSeek")]
		private MonoTouch.UIKit.UIView vwSeek {
			get { return __mt_vwSeek; }
			set {
				__mt_vwSeek = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnRepeat2")]
		private MonoTouch.UIKit.UIButton btnRepeat2 {
			get { return __mt_btnRepeat2; }
			set {
				__mt_btnRepeat2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnShuffle2")]
		private MonoTouch.UIKit.UIButton btnShuffle2 {
			get { return __mt_btnShuffle2; }
			set {
				__mt_btnShuffle2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblRemainingTime2")]
		private MonoTouch.UIKit.UILabel lblRemainingTime2 {
			get { return __mt_lblRemainingTime2; }
			set {
				__mt_lblRemainingTime2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblSongTime2")]
		private MonoTouch.UIKit.UILabel lblSongTime2 {
			get { return __mt_lblSongTime2; }
			set {
				__mt_lblSongTime2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("sldSeek")]
		private MonoTouch.UIKit.UISlider sldSeek {
			get { return __mt_sldSeek; }
			set {
				__mt_sldSeek = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnNowPlaying2")]
		private MonoTouch.UIKit.UIButton btnNowPlaying2 {
			get { return __mt_btnNowPlaying2; }
			set {
				__mt_btnNowPlaying2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblAlbum2")]
		private MonoTouch.UIKit.UILabel lblAlbum2 {
			get { return __mt_lblAlbum2; }
			set {
				__mt_lblAlbum2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblArtist2")]
		private MonoTouch.UIKit.UILabel lblArtist2 {
			get { return __mt_lblArtist2; }
			set {
				__mt_lblArtist2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblBitrate2")]
		private MonoTouch.UIKit.UILabel lblBitrate2 {
			get { return __mt_lblBitrate2; }
			set {
				__mt_lblBitrate2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblGenre2")]
		private MonoTouch.UIKit.UILabel lblGenre2 {
			get { return __mt_lblGenre2; }
			set {
				__mt_lblGenre2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblYear2")]
		private MonoTouch.UIKit.UILabel lblYear2 {
			get { return __mt_lblYear2; }
			set {
				__mt_lblYear2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("txtSearchAlbum")]
		private MonoTouch.UIKit.UITextField txtSearchAlbum {
			get { return __mt_txtSearchAlbum; }
			set {
				__mt_txtSearchAlbum = value;
			}
		}

		[MonoTouch.Foundation.Connect("txtSearchArtist")]
		private MonoTouch.UIKit.UITextField txtSearchArtist {
			get { return __mt_txtSearchArtist; }
			set {
				__mt_txtSearchArtist = value;
			}
		}

		[MonoTouch.Foundation.Connect("txtSearchSong")]
		private MonoTouch.UIKit.UITextField txtSearchSong {
			get { return __mt_txtSearchSong; }
			set {
				__mt_txtSearchSong = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblTitle2")]
		private MonoTouch.UIKit.UILabel lblTitle2 {
			get { return __mt_lblTitle2; }
			set {
				__mt_lblTitle2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("svAlbum2")]
		private MonoTouch.UIKit.UIScrollView svAlbum2 {
			get { return __mt_svAlbum2; }
			set {
				__mt_svAlbum2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("svArtist2")]
		private MonoTouch.UIKit.UIScrollView svArtist2 {
			get { return __mt_svArtist2; }
			set {
				__mt_svArtist2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("svGenre2")]
		private MonoTouch.UIKit.UIScrollView svGenre2 {
			get { return __mt_svGenre2; }
			set {
				__mt_svGenre2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("svTitle2")]
		private MonoTouch.UIKit.UIScrollView svTitle2 {
			get { return __mt_svTitle2; }
			set {
				__mt_svTitle2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblTotalTime2")]
		private MonoTouch.UIKit.UILabel lblTotalTime2 {
			get { return __mt_lblTotalTime2; }
			set {
				__mt_lblTotalTime2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("vwTrackInfo")]
		private MonoTouch.UIKit.UIView vwTrackInfo {
			get { return __mt_vwTrackInfo; }
			set {
				__mt_vwTrackInfo = value;
			}
		}

		[MonoTouch.Foundation.Connect("imgFavorite2")]
		private MonoTouch.UIKit.UIImageView imgFavorite2 {
			get { return __mt_imgFavorite2; }
			set {
				__mt_imgFavorite2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnFavorite2")]
		private MonoTouch.UIKit.UIButton btnFavorite2 {
			get { return __mt_btnFavorite2; }
			set {
				__mt_btnFavorite2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblTrack2")]
		private MonoTouch.UIKit.UILabel lblTrack2 {
			get { return __mt_lblTrack2; }
			set {
				__mt_lblTrack2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("navBarNowPlaying2")]
		private MonoTouch.UIKit.UINavigationBar navBarNowPlaying2 {
			get { return __mt_navBarNowPlaying2; }
			set {
				__mt_navBarNowPlaying2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("navItemNowPlaying2")]
		private MonoTouch.UIKit.UINavigationItem navItemNowPlaying2 {
			get { return __mt_navItemNowPlaying2; }
			set {
				__mt_navItemNowPlaying2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("tblRandomPlaylist")]
		private MonoTouch.UIKit.UITableView tblRandomPlaylist {
			get { return __mt_tblRandomPlaylist; }
			set {
				__mt_tblRandomPlaylist = value;
			}
		}

		[MonoTouch.Foundation.Connect("txtFromYear")]
		private MonoTouch.UIKit.UITextField txtFromYear {
			get { return __mt_txtFromYear; }
			set {
				__mt_txtFromYear = value;
			}
		}

		[MonoTouch.Foundation.Connect("txtGenre")]
		private MonoTouch.UIKit.UITextField txtGenre {
			get { return __mt_txtGenre; }
			set {
				__mt_txtGenre = value;
			}
		}

		[MonoTouch.Foundation.Connect("txtListSize")]
		private MonoTouch.UIKit.UITextField txtListSize {
			get { return __mt_txtListSize; }
			set {
				__mt_txtListSize = value;
			}
		}

		[MonoTouch.Foundation.Connect("txtToYear")]
		private MonoTouch.UIKit.UITextField txtToYear {
			get { return __mt_txtToYear; }
			set {
				__mt_txtToYear = value;
			}
		}

		[MonoTouch.Foundation.Connect("waitRandomPlaylist")]
		private MonoTouch.UIKit.UIActivityIndicatorView waitRandomPlaylist {
			get { return __mt_waitRandomPlaylist; }
			set {
				__mt_waitRandomPlaylist = value;
			}
		}

		[MonoTouch.Foundation.Connect("vcRandomPlaylist")]
		private MonoTouch.UIKit.UIViewController vcRandomPlaylist {
			get { return __mt_vcRandomPlaylist; }
			set {
				__mt_vcRandomPlaylist = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnGetRandomPlaylist")]
		private MonoTouch.UIKit.UIButton btnGetRandomPlaylist {
			get { return __mt_btnGetRandomPlaylist; }
			set {
				__mt_btnGetRandomPlaylist = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnPlayAllRandom")]
		private MonoTouch.UIKit.UIBarButtonItem btnPlayAllRandom {
			get { return __mt_btnPlayAllRandom; }
			set {
				__mt_btnPlayAllRandom = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnQueueAllRandom")]
		private MonoTouch.UIKit.UIBarButtonItem btnQueueAllRandom {
			get { return __mt_btnQueueAllRandom; }
			set {
				__mt_btnQueueAllRandom = value;
			}
		}

		[MonoTouch.Foundation.Connect("btnHideSongInfo")]
		private MonoTouch.UIKit.UIButton btnHideSongInfo {
			get { return __mt_btnHideSongInfo; }
			set {
				__mt_btnHideSongInfo = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblBuffer")]
		private MonoTouch.UIKit.UILabel lblBuffer {
			get { return __mt_lblBuffer; }
			set {
				__mt_lblBuffer = value;
			}
		}

		[MonoTouch.Foundation.Connect("lblNextBuffer")]
		private MonoTouch.UIKit.UILabel lblNextBuffer {
			get { return __mt_lblNextBuffer; }
			set {
				__mt_lblNextBuffer = value;
			}
		}

		[MonoTouch.Foundation.Connect("vwInfo2")]
		private MonoTouch.UIKit.UIView vwInfo2 {
			get { return __mt_vwInfo2; }
			set {
				__mt_vwInfo2 = value;
			}
		}

		[MonoTouch.Foundation.Connect("imgReflectionEffect")]
		private MonoTouch.UIKit.UIImageView imgReflectionEffect {
			get { return __mt_imgReflectionEffect; }
			set {
				__mt_imgReflectionEffect = value;
			}
		}
	}
}
