namespace zsubsonic
{
	public partial class AppDelegate
	{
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
		private myWindow window {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("vcNowPlaying")]
		private MonoTouch.UIKit.UIViewController vcNowPlaying {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("ncMain")]
		private MonoTouch.UIKit.UINavigationController ncMain {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("tblQueue")]
		private MonoTouch.UIKit.UITableView tblQueue {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("imgNowPlayingCover")]
		private MonoTouch.UIKit.UIImageView imgNowPlayingCover {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnPlay")]
		private MonoTouch.UIKit.UIBarButtonItem btnPlay {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnArtists")]
		private MonoTouch.UIKit.UIBarButtonItem btnArtists {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnPlaylists")]
		private MonoTouch.UIKit.UIBarButtonItem btnPlaylists {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblTimeLeft")]
		private MonoTouch.UIKit.UILabel lblTimeLeft {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblTrackTitle")]
		private MonoTouch.UIKit.UILabel lblTrackTitle {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblAlbum")]
		private MonoTouch.UIKit.UILabel lblAlbum {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblArtist")]
		private MonoTouch.UIKit.UILabel lblArtist {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblTrackInfo")]
		private MonoTouch.UIKit.UILabel lblTrackInfo {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnStop")]
		private MonoTouch.UIKit.UIBarButtonItem btnStop {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnSearch")]
		private MonoTouch.UIKit.UIBarButtonItem btnSearch {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("vcSearch")]
		private MonoTouch.UIKit.UIViewController vcSearch {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("tblSearchResult")]
		private MonoTouch.UIKit.UITableView tblSearchResult {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnQueueAll")]
		private MonoTouch.UIKit.UIBarButtonItem btnQueueAll {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnEdit")]
		private MonoTouch.UIKit.UIBarButtonItem btnEdit {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnClearQueue")]
		private MonoTouch.UIKit.UIBarButtonItem btnClearQueue {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("tbPlaybackControl")]
		private MonoTouch.UIKit.UIToolbar tbPlaybackControl {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("waitIconMain")]
		private MonoTouch.UIKit.UIActivityIndicatorView waitIconMain {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblTimeLabel")]
		private MonoTouch.UIKit.UILabel lblTimeLabel {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("vwQueueAndControls")]
		private MonoTouch.UIKit.UIView vwQueueAndControls {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("navheaderNowPlaying")]
		private MonoTouch.UIKit.UINavigationItem navheaderNowPlaying {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("toolbarQueue")]
		private MonoTouch.UIKit.UIToolbar toolbarQueue {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("darkOverlayMain")]
		private MonoTouch.UIKit.UILabel darkOverlayMain {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblWatermark")]
		private MonoTouch.UIKit.UILabel lblWatermark {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("waitSearch")]
		private MonoTouch.UIKit.UIActivityIndicatorView waitSearch {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnPlayAllSearchResult")]
		private MonoTouch.UIKit.UIBarButtonItem btnPlayAllSearchResult {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnCancelNowPlayingActivity")]
		private MonoTouch.UIKit.UIButton btnCancelNowPlayingActivity {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("imgWatermark")]
		private MonoTouch.UIKit.UIImageView imgWatermark {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("scrollviewTitleTrack")]
		private MonoTouch.UIKit.UIScrollView scrollviewTitleTrack {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnSettings")]
		private MonoTouch.UIKit.UIBarButtonItem btnSettings {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnNowPlayingCover")]
		private MonoTouch.UIKit.UIButton btnNowPlayingCover {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnRepeat")]
		private MonoTouch.UIKit.UIBarButtonItem btnRepeat {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnShuffle")]
		private MonoTouch.UIKit.UIBarButtonItem btnShuffle {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblNowPlayingOverlay")]
		private MonoTouch.UIKit.UILabel lblNowPlayingOverlay {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnShowPlaylist")]
		private MonoTouch.UIKit.UIBarButtonItem btnShowPlaylist {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("imgNowPlaying2")]
		private MonoTouch.UIKit.UIImageView imgNowPlaying2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnSkipNext")]
		private MonoTouch.UIKit.UIButton btnSkipNext {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnSkipPrevious")]
		private MonoTouch.UIKit.UIButton btnSkipPrevious {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnPause2")]
		private MonoTouch.UIKit.UIButton btnPause2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("vcNowPlaying2")]
		private MonoTouch.UIKit.UIViewController vcNowPlaying2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("imgNowPlaying2Reflection")]
		private MonoTouch.UIKit.UIImageView imgNowPlaying2Reflection {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("vwSeek")]
		private MonoTouch.UIKit.UIView vwSeek {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnRepeat2")]
		private MonoTouch.UIKit.UIButton btnRepeat2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnShuffle2")]
		private MonoTouch.UIKit.UIButton btnShuffle2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblRemainingTime2")]
		private MonoTouch.UIKit.UILabel lblRemainingTime2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblSongTime2")]
		private MonoTouch.UIKit.UILabel lblSongTime2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("sldSeek")]
		private MonoTouch.UIKit.UISlider sldSeek {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnNowPlaying2")]
		private MonoTouch.UIKit.UIButton btnNowPlaying2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblAlbum2")]
		private MonoTouch.UIKit.UILabel lblAlbum2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblArtist2")]
		private MonoTouch.UIKit.UILabel lblArtist2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblBitrate2")]
		private MonoTouch.UIKit.UILabel lblBitrate2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblGenre2")]
		private MonoTouch.UIKit.UILabel lblGenre2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblYear2")]
		private MonoTouch.UIKit.UILabel lblYear2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("txtSearchAlbum")]
		private MonoTouch.UIKit.UITextField txtSearchAlbum {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("txtSearchArtist")]
		private MonoTouch.UIKit.UITextField txtSearchArtist {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("txtSearchSong")]
		private MonoTouch.UIKit.UITextField txtSearchSong {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblTitle2")]
		private MonoTouch.UIKit.UILabel lblTitle2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("svAlbum2")]
		private MonoTouch.UIKit.UIScrollView svAlbum2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("svArtist2")]
		private MonoTouch.UIKit.UIScrollView svArtist2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("svGenre2")]
		private MonoTouch.UIKit.UIScrollView svGenre2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("svTitle2")]
		private MonoTouch.UIKit.UIScrollView svTitle2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblTotalTime2")]
		private MonoTouch.UIKit.UILabel lblTotalTime2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("vwTrackInfo")]
		private MonoTouch.UIKit.UIView vwTrackInfo {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("imgFavorite2")]
		private MonoTouch.UIKit.UIImageView imgFavorite2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnFavorite2")]
		private MonoTouch.UIKit.UIButton btnFavorite2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblTrack2")]
		private MonoTouch.UIKit.UILabel lblTrack2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("navBarNowPlaying2")]
		private MonoTouch.UIKit.UINavigationBar navBarNowPlaying2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("navItemNowPlaying2")]
		private MonoTouch.UIKit.UINavigationItem navItemNowPlaying2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("tblRandomPlaylist")]
		private MonoTouch.UIKit.UITableView tblRandomPlaylist {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("txtFromYear")]
		private MonoTouch.UIKit.UITextField txtFromYear {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("txtGenre")]
		private MonoTouch.UIKit.UITextField txtGenre {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("txtListSize")]
		private MonoTouch.UIKit.UITextField txtListSize {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("txtToYear")]
		private MonoTouch.UIKit.UITextField txtToYear {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("waitRandomPlaylist")]
		private MonoTouch.UIKit.UIActivityIndicatorView waitRandomPlaylist {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("vcRandomPlaylist")]
		private MonoTouch.UIKit.UIViewController vcRandomPlaylist {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnGetRandomPlaylist")]
		private MonoTouch.UIKit.UIButton btnGetRandomPlaylist {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnPlayAllRandom")]
		private MonoTouch.UIKit.UIBarButtonItem btnPlayAllRandom {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnQueueAllRandom")]
		private MonoTouch.UIKit.UIBarButtonItem btnQueueAllRandom {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("btnHideSongInfo")]
		private MonoTouch.UIKit.UIButton btnHideSongInfo {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblBuffer")]
		private MonoTouch.UIKit.UILabel lblBuffer {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("lblNextBuffer")]
		private MonoTouch.UIKit.UILabel lblNextBuffer {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("vwInfo2")]
		private MonoTouch.UIKit.UIView vwInfo2 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("imgReflectionEffect")]
		private MonoTouch.UIKit.UIImageView imgReflectionEffect {
			set {
			}
		}
	}
}
