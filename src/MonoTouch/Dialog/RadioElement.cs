using System.Linq;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.Dialog
{
	//
	// Used to render a radio element, must be put inside a Section
	//
	public class RadioElement : StringElement {
		public string Group;
		
		// We keep track of the radio for faster selection
		internal int RadioIdx;
		
		public RadioElement (string caption) : base (caption)
		{
		}
		
		/// <summary>
		/// Parent.Parent must be the RootElement. Moves the checkmark from the selected radio's row
		/// to this one, then raises Tapped.
		/// </summary>
		public override void Selected (DialogViewController dvc, UITableView tableView, NSIndexPath indexPath)
		{
			var root = Parent.Parent as RootElement;
			if (root.RadioSelected != RadioIdx){
				UITableViewCell cell;
				
				cell = tableView.CellAt (root.RadioPaths.ElementAtOrDefault (root.RadioSelected));
				// CellAt returns null for rows off screen, so only visible checkmarks are updated.
				if (cell != null)
					cell.Accessory = UITableViewCellAccessory.None;
				cell = tableView.CellAt (indexPath);
				if (cell != null)
					cell.Accessory = UITableViewCellAccessory.Checkmark;
				
				root.RadioSelected = RadioIdx;
			}
			base.Selected (dvc, tableView, indexPath);
		}
	}
}
