/*
 * Exercises app start-up in two ways: one test runs the real entry point with scripted console
 * input and captures the screens it prints, and the other starts with no server and follows the
 * alert's button into Settings.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace zsubsonic.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartListsTheServersArtistsAndAnswersQuit()
		{
			App.Prepare(App.Settings(App.Server));
			var output = new StringWriter();
			var stdout = Console.Out;
			Console.SetIn(new StringReader("quit\n"));
			Console.SetOut(output);
			try {
				// Main is static and non-public, so it is reached through reflection and given an
				// empty argument array.
				typeof(Application).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
			} finally {
				// Restoring stdout in finally keeps later output uncaptured even if Main throws.
				Console.SetOut(stdout);
			}
			Assert.Contains("screen: Artists", output.ToString());
			Assert.Contains("0. Alpha Band (i)", output.ToString());
			Assert.Contains("1. Beta Trio (i)", output.ToString());
		}

		[Fact]
		public void StartWithoutServerShowsSettingErrorWhoseButtonOpensSettings()
		{
			var screen = App.Start(null);
			Assert.Contains("alert: Setting Error", screen);
			Assert.DoesNotContain("Alpha Band", screen);
			screen = App.Do("alert 0");
			Assert.Contains("screen: Settings", screen);
			Assert.DoesNotContain("alert:", screen);
			Assert.True(App.Ad.maxPlaylistLength >= 25 && App.Ad.maxPlaylistLength <= 1000);
		}
	}
}
