/*
 * Declares a date and time dialog element built on StringElement, with a nested view controller;
 * the bodies shown are empty, so selecting, disposing and disappearing add nothing.
 */
using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace MonoTouch.Dialog {
public class DateTimeElement : StringElement {
		private class MyViewController : UIViewController {
			public MyViewController(DateTimeElement container)
				: base() {}
			
			public override void ViewWillDisappear(bool animated) {}
		}
		
		public DateTimeElement(string caption) : base(caption) {}
		
		protected override void Dispose(bool disposing) {}
	
		public override void Selected(DialogViewController dvc, UITableView tableView, NSIndexPath path) {}
	}
	
}
