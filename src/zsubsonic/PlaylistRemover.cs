using System.ComponentModel;
using System.Xml;

namespace zsubsonic
{
	/// <summary>
	/// Removes an entry from a playlist on the server (updatePlaylist.view), then calls back.
	/// </summary>
	internal class PlaylistRemover
	{
		private AppDelegate ad;
		private RunWorkerCompletedEventHandler callback;

		public PlaylistRemover(AppDelegate ad, RunWorkerCompletedEventHandler callback)
		{
			this.ad = ad;
			this.callback = callback;
		}

		internal void modifyPlaylist(string playlistId, int songIndex)
		{
			var worker = new BackgroundWorker();
			worker.DoWork += delegate {
				XmlNamespaceManager ns;
				ad.subsonicService.Call("updatePlaylist.view?playlistId=" + playlistId + "&songIndexToRemove=" + songIndex, out ns);
			};
			worker.RunWorkerCompleted += callback;
			worker.RunWorkerAsync();
		}
	}
}
