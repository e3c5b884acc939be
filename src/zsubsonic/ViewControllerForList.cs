using System;
using System.Collections.Generic;
using System.Linq;
using MonoTouch;
using MonoTouch.UIKit;
using Melsarex;
using Melsarex.Utils;
using MonoTouch.MediaPlayer;
using System.Xml.Serialization;
using MonoTouch.Foundation;

namespace zsubsonic
{
	/// <summary>
	/// Register exposes the class to the Objective-C runtime under this name, so a xib can
	/// instantiate it.
	/// </summary>
	[MonoTouch.Foundation.Register("ViewControllerForList")]
	public class ViewControllerForList : UIViewController
	{
		public UITableViewDataSource tableDs;
		public UITableViewDelegate tableDel;
		public List<NavItem> items;
		UILabel __mt_darkOverlay1; UITableView __mt_tbl1; UIView __mt_view1; UIActivityIndicatorView __mt_waitIcon1; UIView __mt_view; 
	
		// The IntPtr and initWithCoder constructors are required for items that need 
		// to be able to be created from a xib rather than from managed code
	
		public ViewControllerForList(IntPtr handle) : base(handle)
		{
			Initialize();
		}
	
		[MonoTouch.Foundation.ExportAttribute ("initWithCoder:")]
		public ViewControllerForList(NSCoder coder) : base(coder) 
		{
			Initialize();
		}
		
		// Call this constructor to create this screen from a nib
		public ViewControllerForList()	: base()
		{
			Initialize();
		}

		/// <summary>
		/// All three constructors route here, so any setup placed here runs however the controller
		/// is created.
		/// </summary>
		private void Initialize()
		{
		}

        public override void ViewDidDisappear(bool animated)
        {
        }

		/// <summary>
		/// Connect binds this property to the outlet of the same name, and the setter runs when the
		/// nib loads.
		/// </summary>
		[MonoTouch.Foundation.Connect("darkOverlay1")]
		private UILabel darkOverlay1 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("tbl1")]
		private UITableView tbl1 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("view1")]
		private UIView view1 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("waitIcon1")]
		private UIActivityIndicatorView waitIcon1 {
			set {
			}
		}

		[MonoTouch.Foundation.Connect("view")]
		private UIView view {
			set {
			}
		}
	}
}
