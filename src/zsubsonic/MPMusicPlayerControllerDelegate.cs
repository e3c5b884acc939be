using MonoTouch.MediaPlayer;

namespace zsubsonic
{
	/// <summary>
	/// The app's side of the media player: it carries the player (mymp).
	/// </summary>
	internal class MPMusicPlayerControllerDelegate
	{
		internal AppDelegate ad;
		internal MPMusicPlayerController mymp = MPMusicPlayerController.ApplicationMusicPlayer;

		public MPMusicPlayerControllerDelegate(AppDelegate ad)
		{
			this.ad = ad;
		}
	}
}
