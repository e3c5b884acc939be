/*
 * Keeps the favorite songs as a list of Favorite records. Every read deserializes favorites.xml
 * from the Personal folder, and a missing file gives an empty list. Writes go through Storage's
 * SetValue under the key "favorites" in the same folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Melsarex.Utils;
using MonoTouch.UIKit;

namespace monotouch_favorites
{
	public class Favorite
	{
		public string Path, Id, Title, Artist, Count;
	}

	/// <summary>
	/// The marked songs, kept in the documents folder as favorites.xml (Storage).
	/// </summary>
	public static class FavoritesHandler
	{
		static string Folder { get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal); } }

		static List<Favorite> Load()
		{
			var file = Path.Combine(Folder, "favorites.xml");
			if (!File.Exists(file))
				return new List<Favorite>();
			using (var reader = new StreamReader(file))
				return (List<Favorite>)new XmlSerializer(typeof(List<Favorite>)).Deserialize(reader);
		}

		public static UIImage addFavorite(string path, string id, string title, string artist, string count)
		{
			var favorites = Load();
			// An id that is already present is not added again, but the list is still written
			// back.
			if (!favorites.Any(f => f.Id == id))
				favorites.Add(new Favorite { Path = path, Id = id, Title = title, Artist = artist, Count = count });
			new Storage(Folder).SetValue("favorites", favorites);
			return UIImage.FromFile("Images/favorite.png");
		}

		public static bool isFavorite(string id)
		{
			return Load().Any(f => f.Id == id);
		}

		public static void clearFavorites()
		{
			// Writes an empty list instead of deleting the file.
			new Storage(Folder).SetValue("favorites", new List<Favorite>());
		}
	}
}
