/*
 * Base element with a caption, a parent link, a default Value1 cell showing the caption and empty
 * Selected and Dispose hooks; FetchValue and LoadValue reach a subclass's public Value field by
 * reflection, which lets BindingContext move values without knowing element types.
 */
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
		
		public virtual void Selected (DialogViewController dvc, UITableView tableView, NSIndexPath path) {}

		public virtual UITableViewCell GetCell (UITableView tv)
		{
			var cell = new UITableViewCell (UITableViewCellStyle.Value1, null);
			cell.TextLabel.Text = Caption;
			return cell;
		}

		/// <summary>
		/// The element's Value, which BindingContext.Fetch copies back into the bound member.
		/// </summary>
		public object FetchValue ()
		{
			var field = GetType ().GetField ("Value");
			return field == null ? null : field.GetValue (this);
		}

		internal void LoadValue (object value)
		{
			var field = GetType ().GetField ("Value");
			// No Value field means no change, and a null for a value-type field is ignored, so a
			// null bool leaves BooleanElement.Value as it was.
			if (field != null && (value != null || !field.FieldType.IsValueType))
				field.SetValue (this, value);
		}
	}
}
