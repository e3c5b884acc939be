/*
 * Text entry element: GetCell puts a UITextField showing Value and the placeholder, masked when
 * isPassword, into the cell's content view, and Value takes the field's text only when editing
 * ends.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.Dialog
{
	// 
	// Element that can be used to enter text
	//
	public class EntryElement : Element {
		public string Value;
		bool isPassword;
		UITextField entry;
		string placeholder;
		static UIFont font = UIFont.BoldSystemFontOfSize (17);
		
		static NSString ekey = null;
		
		public EntryElement (string caption, string placeholder, string value, bool isPassword) : base (caption)
		{
			Value = value;
			this.placeholder = placeholder;
			this.isPassword = isPassword;
		}
		
		public override UITableViewCell GetCell (UITableView tv)
		{
			var cell = base.GetCell (tv);
			// Detaches the previous text field's handlers so a field from an older cell no longer
			// updates Value.
			Dispose (true);
			entry = new UITextField { Text = Value, Placeholder = placeholder, SecureTextEntry = isPassword };
			entry.Ended += HandleValueChanged;
			cell.ContentView.AddSubview (entry);
			return cell;
		}
		
		protected override void Dispose (bool disposing)
		{
			if (entry != null){
				entry.ShouldBeginEditing = null;
				entry.Ended -= HandleValueChanged;
				entry = null;
			}
		}

		void HandleValueChanged (object a, EventArgs b)
		{
			Value = entry.Text;
		}

		void HandleEditingStarted (object a, EventArgs b)
		{
		}
	}

}
