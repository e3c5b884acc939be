/*
 * Check box element: each tap flips Value and its checkmark, and when Group is set it clears every
 * other checked box with the same Group in the same section.
 */
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.Dialog
{
	//
	// Used to render a check box, must be put inside a Section
	//
	public class CheckboxElement : StringElement {
		public bool Value;
		public string Group;
		
		public CheckboxElement (string caption) : base (caption)
		{
		}
		
		public override void Selected (DialogViewController dvc, UITableView tableView, NSIndexPath path)
		{
			Value = !Value;
			
			var cell = tableView.CellAt (path);
			
			cell.Accessory = Value ? UITableViewCellAccessory.Checkmark : UITableViewCellAccessory.None;
			if (Group != null){
				// Parent must be a Section or the cast throws; rows off screen get no cell from
				// CellAt, so only their Value is cleared.
				int count = ((Section) Parent).Count;
				for (int i = 0; i < count; i++){
					var e = ((Section) Parent) [i] as CheckboxElement;
					if (e == null)
						continue;
					
					if (e == this || e.Group != Group)
						continue;
					
					if (e.Value){
						e.Value = false;
						var other_cell = tableView.CellAt (NSIndexPath.FromRowSection (i, path.Section));
						if (other_cell != null)
							other_cell.Accessory = UITableViewCellAccessory.None;
					}
				}
			}
		}
	}
}
