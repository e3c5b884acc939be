using System.Collections.Generic;

using MonoTouch.UIKit;
using MonoTouch.MediaPlayer;
using MonoTouch.Foundation;
using Melsarex.Utils;
using System.Xml.Serialization;

namespace zsubsonic
{
	public class RandomPlaylistTableViewDataSource : UITableViewDataSource
	{
		#region private declarations
		/// <summary>
		/// Starts null, so readers must check it before use.
		/// </summary>
		protected List<NavItem> randomPlaylist = null;
		#endregion

		public RandomPlaylistTableViewDataSource(AppDelegate ad)
		{
		}
	}
}
