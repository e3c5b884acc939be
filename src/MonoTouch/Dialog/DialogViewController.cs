/*
 * Shows a RootElement as a grouped table. The constructor builds a Source that flattens the root
 * once into two parallel lists, groups and rows, so elements added to the root later do not
 * appear. Every table callback indexes those lists by section and row, and a row tap goes to the
 * element's Selected along with this controller.
 */
using System;
using System.Collections.Generic;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.Dialog
{
	/// <summary>
	/// Shows a RootElement as a table: a group for each Section, with the loose elements that
	/// follow it.
	/// </summary>
	public class DialogViewController : UIViewController {
		public RootElement Root;
		public event EventHandler ViewDissapearing;
		
		public DialogViewController (RootElement root)
		{
			Root = root;
			Title = root.Caption;
			View = new UITableView (UIScreen.MainScreen.ApplicationFrame, UITableViewStyle.Grouped) { DataSource = new Source (this) };
		}
		
		public override void ViewWillDisappear (bool animated)
		{
			base.ViewWillDisappear (animated);
			if (ViewDissapearing != null)
				ViewDissapearing (this, EventArgs.Empty);
		}
		
		/// <summary>
		/// NavigationController is null unless this controller sits in a navigation stack, so the
		/// push needs one.
		/// </summary>
		public void ActivateController (UIViewController controller)
		{
			NavigationController.PushViewController (controller, true);
		}
		
		class Source : UITableViewSource {
			readonly DialogViewController dvc;
			readonly List<Section> groups = new List<Section> ();
			readonly List<List<Element>> rows = new List<List<Element>> ();
			
			public Source (DialogViewController dvc)
			{
				this.dvc = dvc;
				// Cleared first so radio numbering restarts at zero; otherwise a second Source
				// over the same root would leave RadioIdx out of step with the positions in
				// RadioPaths.
				dvc.Root.RadioPaths.Clear ();
				for (int i = 0; i < dvc.Root.Count; i++){
					var section = dvc.Root [i] as Section;
					// Each Section opens a group, and a leading loose element opens one with a
					// null group, which gets no header or footer. Example: root [a, S(b, r)] gives
					// groups [null, S] and rows [[a], [b, r]], and radio r gets RadioIdx 0 at row
					// 1, section 1.
					if (section != null || groups.Count == 0){
						groups.Add (section);
						rows.Add (new List<Element> ());
					}
					if (section == null)
						rows [rows.Count - 1].Add (dvc.Root [i]);
					else
						for (int j = 0; j < section.Count; j++){
							rows [rows.Count - 1].Add (section [j]);
							if (section [j] is RadioElement){
								((RadioElement) section [j]).RadioIdx = dvc.Root.RadioPaths.Count;
								dvc.Root.RadioPaths.Add (NSIndexPath.FromRowSection (j, rows.Count - 1));
							}
						}
				}
			}
			
			public override int NumberOfSections (UITableView tableView)
			{
				return groups.Count;
			}
			
			public override string TitleForHeader (UITableView tableView, int section)
			{
				return groups [section] == null ? null : groups [section].Caption;
			}
			
			public override string TitleForFooter (UITableView tableView, int section)
			{
				return groups [section] == null ? null : groups [section].Footer;
			}
			
			public override int RowsInSection (UITableView tableView, int section)
			{
				return rows [section].Count;
			}
			
			public override UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
			{
				return rows [indexPath.Section] [indexPath.Row].GetCell (tableView);
			}
			
			public override void RowSelected (UITableView tableView, NSIndexPath indexPath)
			{
				rows [indexPath.Section] [indexPath.Row].Selected (dvc, tableView, indexPath);
			}
		}
	}
}
