using ConnectME.JSON;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using MonoTouch.Dialog;
using ObreMex;
using MonoTouch;
using System.Xml.Serialization;
using surftrip.Service;
using zsubsonic;
using Melsarex;
using Melsarex.Collections;
using Melsarex.Utils;
using MonoTouch.MediaPlayer;
using MonoTouch.SystemConfiguration;

namespace zsubsonic
{
	internal enum ListType {
		MusicIndex,
		MusicDirectory,
		Playlist,
		RandomPlaylist,
		CachedArtists,
		CachedAlbums,
		CachedSongs
	}

	public enum WillYouRateResponse {
		Later,
		Yes,
		Never,
		Rated
	}
	
	/// <summary>
	/// Registered so the window can be created by name from a nib.
	/// </summary>
	[MonoTouch.Foundation.Register ("myWindow")]
	public class myWindow : UIWindow{
		
		/// <summary>
		/// Receives remote-control events, such as headset or lock-screen play and pause.
		/// </summary>
		public override void RemoteControlReceived (UIEvent theEvent)
		{
		}
	}
}
