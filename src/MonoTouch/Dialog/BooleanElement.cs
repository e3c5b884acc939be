/*
 * Element that shows a bool as a UISwitch in the cell's accessory view and copies the switch state
 * into Value each time the user flips it.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.Dialog
{	
	//
	// Low-level element that binds to a bool value and renders it
	// on screen
	//
	public class BooleanElement : Element {
		public bool Value;
		public string Key;
		UISwitch sw;
		
		static NSString bkey = null;
		public BooleanElement (string caption, bool value) : base (caption)
		{
			Value = value;
		}

		public BooleanElement (string caption, bool value, string key) : base (caption)
		{
			Value = value;
			Key = key;
		}
		
		public override UITableViewCell GetCell (UITableView tv)
		{
			var cell = base.GetCell (tv);
			// Unhooks the switch made by an earlier GetCell call, so only the newest switch writes
			// to Value.
			Dispose (true);
			sw = new UISwitch { On = Value };
			sw.ValueChanged += HandleChanged;
			cell.AccessoryView = sw;
			return cell;
		}
		
		protected override void Dispose (bool disposing)
		{
			if (sw != null){
				sw.ValueChanged -= HandleChanged;
				sw = null;
			}
		}
		
		void HandleChanged (object a, EventArgs b)
		{
			Value = sw.On;
		}
	}
}
