/*
 * Element that shows Caption with Value in the detail label of the base Value1 cell; selecting it
 * raises Tapped when anything has subscribed, and does nothing otherwise.
 */
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.Dialog
{
	//
	// Low-level element that displays a static string
	//
	public class StringElement : Element {
		public string Value;
		public UITextAlignment Alignment = UITextAlignment.Left;
		
		static NSString skey = null;
		
		public StringElement (string caption) : base (caption)
		{
			
		}
				
		public event NSAction Tapped;
		
		public override UITableViewCell GetCell (UITableView tv)
		{
			var cell = base.GetCell (tv);
			cell.DetailTextLabel.Text = Value;
			return cell;
		}
		
		public override void Selected (DialogViewController dvc, UITableView tableView, NSIndexPath indexPath)
		{
			if (Tapped != null)
				Tapped ();
		}
	}
}
