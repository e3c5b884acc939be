using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MonoTouch.UIKit;
using Xunit;
using zsubsonic;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zsubsonic.Tests
{
	/// <summary>
	/// Starts the app on the iOS stand-in in a new documents folder, with settings pointing at the
	/// local music server (server/start-server.sh), and drives it with the stand-in's commands.
	/// </summary>
	static class App
	{
		public const string Server = "http://127.0.0.1:4040";
		public static string Home;


		public static string Settings(string url, string extra = "")
		{
			return "<?xml version=\"1.0\"?><ArrayOfSettings><Settings><Server_1><serverDescription>Local</serverDescription><serverUrl>" + url
				+ "</serverUrl><username>test</username><password>test</password></Server_1><maxPlaylistLength>100</maxPlaylistLength>"
				+ "<songCache>1</songCache><highlightCached>true</highlightCached><headphoneControl>true</headphoneControl>"
				+ "<saveTempPlaylist>true</saveTempPlaylist>" + extra + "</Settings></ArrayOfSettings>";
		}

		/// <summary>A start in a new documents folder; settingsXml null starts with none saved.</summary>
		public static string Start(string settingsXml)
		{
			Prepare(settingsXml);
			return Restart();
		}

		/// <summary>An empty documents folder, with settingsXml saved in it unless null.</summary>
		public static void Prepare(string settingsXml)
		{
			if (HeadlessHost.Running)
				Do("wait 0");
			HeadlessHost.Quit();
			foreach (var url in new[] { "https://127.0.0.1:4443", "https://localhost:4443" })
				System.Net.ServicePointManager.FindServicePoint(new Uri(url)).CloseConnectionGroup(null);
			Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			Assert.Contains("zsubsonic-tests", Home);
			if (Directory.Exists(Home))
				Directory.Delete(Home, true);
			Directory.CreateDirectory(Home);
			if (settingsXml != null)
				File.WriteAllText(Path.Combine(Home, "Settings.xml"), settingsXml);
		}

		/// <summary>A new start in the same documents folder.</summary>
		public static string Restart()
		{
			return HeadlessHost.Launch(typeof(AppDelegate).Assembly);
		}

		public static string Do(string command)
		{
			return HeadlessHost.Do(command);
		}

		public static AppDelegate Ad
		{
			get { return (AppDelegate)UIApplication.SharedApplication.Delegate; }
		}

		/// <summary>The number the screen gives the first control whose line holds text.</summary>
		public static int N(string screen, string text)
		{
			var line = screen.Split('\n').First(l => l.Contains(text) && Regex.IsMatch(l, @"^\s*\d+ "));
			return int.Parse(Regex.Match(line, @"^\s*(\d+) ").Groups[1].Value);
		}

		/// <summary>Waits, up to ten seconds, until the screen satisfies the condition; returns it.</summary>
		public static string WaitFor(Func<string, bool> condition)
		{
			string screen = Do("wait 0.2");
			for (int i = 0; i < 50 && !condition(screen); i++)
				screen = Do("wait 0.2");
			return screen;
		}

		/// <summary>Artist, album and song of the generated library, from the start screen.</summary>
		public static string OpenAlbum(string screen, string artist, string album)
		{
			screen = Do("row " + N(screen, "table:") + " " + Row(screen, artist));
			return Do("row " + N(screen, "table:") + " " + Row(screen, album));
		}

		/// <summary>Starts against the local server and plays a song of an album: the Now Playing screen.</summary>
		public static string Play(string artist, string album, string song)
		{
			var screen = OpenAlbum(Start(Settings(Server)), artist, album);
			return Do("row " + N(screen, "table:") + " " + Row(screen, song));
		}

		/// <summary>The row number of the first table row that holds text.</summary>
		public static int Row(string screen, string text)
		{
			var line = screen.Split('\n').First(l => Regex.IsMatch(l, @"^\s+\d+\. ") && l.Contains(text));
			return int.Parse(Regex.Match(line, @"^\s+(\d+)\. ").Groups[1].Value);
		}
	}
}
