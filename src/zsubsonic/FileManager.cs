using System;
using System.IO;

namespace zsubsonic
{
	internal static class FileManager
	{
		/// <summary>Deletes the song's file from the song cache.</summary>
		internal static void deleteSingleFile(AppDelegate ad, NavItem song)
		{
			var file = ad.CachePath(song);
			if (File.Exists(file))
				File.Delete(file);
			Console.WriteLine("*** deleted from the cache: " + song.Title);
		}
	}
}
