/*
 * Shows a song's fields as labels added to its view.
 */
using MonoTouch.UIKit;

namespace zsubsonic
{
	/// <summary>
	/// A song's fields, one label each; AppDelegate.getDetails fills them.
	/// </summary>
	internal class ItemDetails : UIViewController
	{
		private AppDelegate ad;

		public ItemDetails(AppDelegate ad)
		{
			this.ad = ad;
			Title = "Details";
		}

		/// <summary>
		/// Each call sets the title and adds ten new labels; labels from earlier calls stay on the
		/// view.
		/// </summary>
		internal void Show(NavItem item)
		{
			Title = item.Title;
			foreach (var line in new[] {
				"Title: " + item.Title, "Artist: " + item.Artist, "Album: " + item.Album,
				"Genre: " + item.Genre, "Year: " + item.Year, "Track: " + item.Track,
				"Duration: " + item.Duration + " s", "Bit rate: " + item.BitRate, "Size: " + item.Size + " bytes",
				"Type: " + item.ContentType })
				View.AddSubview(new UILabel { Text = line });
		}
	}
}
