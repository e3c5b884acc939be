/*
 * Declares list and navigation enums, a NavItem factory helper and the app window. The window maps
 * remote-control events to AppDelegate handlers: toggle play/pause, next track and previous track;
 * other subtypes are ignored.
 */
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using MonoTouch.Dialog;
using MonoTouch;
using System.Xml.Serialization;
using surftrip.Service;
using zsubsonic;
using Melsarex;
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
		CachedSongs,
		Album
	}

	internal enum UrlTarget {
		Search
	}

	internal static class NavItemGen {
		internal static NavItem CreateNavLiveStreamItem(string title, string id)
		{
			return new NavItem(title, id);
		}
	}

	public enum WillYouRateResponse {
		Later,
		Yes,
		Never,
		Rated
	}
	
	/// <summary>
	/// Register exposes the class to the Objective-C runtime as myWindow, so a nib can refer to it
	/// by that name.
	/// </summary>
	[MonoTouch.Foundation.Register ("myWindow")]
	public class myWindow : UIWindow{
		
		public override void RemoteControlReceived (UIEvent theEvent)
		{
			// The cast throws if the application delegate is not an AppDelegate.
			var ad = (AppDelegate)UIApplication.SharedApplication.Delegate;
			switch (theEvent.Subtype) {
			case UIEventSubtype.RemoteControlTogglePlayPause:
				ad.HandleBtnPlayClicked(this, System.EventArgs.Empty);
				break;
			case UIEventSubtype.RemoteControlNextTrack:
				ad.HandleBtnSkipNextTouchUpInside(this, System.EventArgs.Empty);
				break;
			case UIEventSubtype.RemoteControlPreviousTrack:
				ad.HandleBtnSkipPreviousTouchUpInside(this, System.EventArgs.Empty);
				break;
			}
		}
	}
}
