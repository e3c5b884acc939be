/*
 * Lets a dialog element report its own row height to a table.
 */
using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace MonoTouch.Dialog {
	public interface IElementSizing
	{
		float GetHeight(UITableView tableView, NSIndexPath indexPath);
	}
}
