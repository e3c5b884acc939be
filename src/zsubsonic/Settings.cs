/*
 * Settings record written as an XML Settings element with no namespace; its MonoTouch.Dialog
 * attributes are what BindingContext.Populate looks for when building elements.
 */
using System;
using System.Xml.Serialization;
using MonoTouch.Dialog;

namespace zsubsonic
{
	[XmlRoot("Settings", Namespace = "", IsNullable = false)]
    public class Settings {

		/// <summary>
		/// The table delegates parse the SelectedServer setting text into this enum with
		/// Enum.Parse.
		/// </summary>
		public enum AvailableServers
		{
			Server_1,
			Server_2,
			Server_3,
			Server_4,
			Server_5
		}
		
		/// <summary>
		/// Only Server_1 carries the attribute, so Populate makes a section from its value;
		/// Server_2 to Server_5 have none and are passed over.
		/// </summary>
		[Section ("Subsonic Servers", "Set up connections to Subsonic servers here")]
		public ServerSetting Server_1;
		public ServerSetting Server_2;
		public ServerSetting Server_3;
		public ServerSetting Server_4;
		public ServerSetting Server_5;
		
		[Section("", "Note: switching servers will clear your 'Now Playing' playlist")]
		public AvailableServers		SelectedServer;		
		
		/// <summary>
		/// Carries both Range and Section; Populate acts on whichever GetCustomAttributes returns
		/// first.
		/// </summary>
		[Range(25, 1000, 0)]
		[Section("Max Playlist Length")]
		public float maxPlaylistLength;
		
		[Section("Song Cache", "")]
		[Caption("Max. Cache Size (Gb)")]
		[Multiline]
		public string multiline1;
		[Range(0, 64, 0)]
		public float songCache;
		public bool highlightCached;
		[Caption("Wi-Fi Quick Cache")]
		public bool WiFiQuickCache;
		public string cachedSongs;
		[Caption("              Clear Last 24Hr")]
		[OnTap("ClearCache24")]
		public string _clearCache24;
		[OnTap("ClearCache")]
		[Caption("              Clear All Cache")]
		public string _clearCacheAll;
		
		[Section("Headphone Control", "Pauses playback if headphones are disconnected, resumes playback when headphones are re-connected.")]
		public bool headphoneControl;
		
		[Section("General")]
		public bool saveTempPlaylist;
		[OnTap("ClearFavorites")]
		[Caption("              Clear Favorites")]
		public string _clearFavorites;
		
		[Skip]
		public AppDelegate.PlayState playstate;
		[Skip]
		public float playPosition;
		[Skip]
		public string lastTrackUid;

		/// <summary>
		/// Static, so neither XmlSerializer nor Populate's instance-member scan sees them.
		/// </summary>
		internal static string Url, Username, Password;
		internal static bool DoShuffle;
    }
}
