using System;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.Dialog
{
	public class Element : IDisposable {
		public Element Parent;
		public string Caption;
		
		public Element (string caption)
		{
			this.Caption = caption;
		}
		#region Hooking up delegates to events
		/// <summary>
		/// Removes the content subview with this tag, if any, so a reused cell does not keep an old
		/// view.
		/// </summary>
		internal static void RemoveTag (UITableViewCell cell, int tag)
		{
			var existing = cell.ContentView.ViewWithTag (tag);
			if (existing != null)
				existing.RemoveFromSuperview ();
		}

		#endregion
		
		public void Dispose ()
		{
			Dispose (true);
		}
		
		protected virtual void Dispose (bool disposing)
		{
		}
		
		/// <summary>
		/// Called when the row is tapped; the base does nothing.
		/// </summary>
		public virtual void Selected (DialogViewController dvc, UITableView tableView, NSIndexPath path) {}
	}
}
