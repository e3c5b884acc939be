using System.Collections.Generic;

using MonoTouch.UIKit;
using MonoTouch.Foundation;
using MonoTouch.AVFoundation;

namespace zsubsonic
{
	/// <summary>
	/// Data source holding a NavItem list of search results.
	/// </summary>
	internal class SearchResultTableViewDataSource : UITableViewDataSource
	{
		protected List<NavItem> searchResult;

		public SearchResultTableViewDataSource (AppDelegate ad) : base ()
		{
			
		}			
	}
}
