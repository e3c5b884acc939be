/*
 * Selecting this element opens a web page: it builds a view controller holding a full-screen
 * UIWebView that loads Url, adds Back and Action buttons, and passes it to dvc.ActivateController.
 * Load events turn the status bar's network activity indicator on and off, and the Action button
 * offers opening, mailing or copying the page's current address.
 */
using System;
using System.Drawing;
using MonoTouch.Foundation;
using MonoTouch.MessageUI;
using MonoTouch.UIKit;

namespace MonoTouch.Dialog
{
	public class HtmlElement : Element {
		public string Url;
		UIWebView web;
		
		static NSString hkey = null;
		
		public HtmlElement (string caption, string url) : base (caption)
		{
			Url = url;
		}

		/// <summary>
		/// Write-only shorthand for the shared application's network activity indicator.
		/// </summary>
		static bool NetworkActivity {
			set {
				UIApplication.SharedApplication.NetworkActivityIndicatorVisible = value;
			}
		}
		
		public override void Selected (DialogViewController dvc, UITableView tableView, NSIndexPath path)
		{			
			var vc = new UIViewController ();
			vc.NavigationItem.LeftBarButtonItem = new UIBarButtonItem ("Back", UIBarButtonItemStyle.Plain, delegate {
				vc.DismissModalViewControllerAnimated (true);
			});
			vc.NavigationItem.RightBarButtonItem = new UIBarButtonItem (UIBarButtonSystemItem.Action, delegate {
				// Read when the button is tapped, from the most recent web view's request, so it
				// is the page being shown rather than Url.
				NSUrl url = web.Request.Url;
				UIActionSheet sheet = new UIActionSheet ();
				// On iPad the sheet has three buttons and is shown from the tapped row's
				// rectangle, or a 100 by 100 rectangle at 100, 100 when path is null; elsewhere a
				// Cancel button at index 3 is added and the sheet is shown in vc's view.
				if (UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad) {
					sheet.AddButton ("Open in Safari");
					sheet.AddButton ("E-Mail link");
					sheet.AddButton ("Copy link");
					var r = (path != null) ? tableView.RectForRowAtIndexPath (path) : new RectangleF (100, 100, 100, 100);
					sheet.ShowFrom (r, tableView, true);
				} else {
					sheet.AddButton ("Open in Safari");
					sheet.AddButton ("E-Mail link");
					sheet.AddButton ("Copy link");
					sheet.AddButton ("Cancel");
					sheet.CancelButtonIndex = 3;
					sheet.ShowInView (vc.View);
				}
					
				// Indexes 0, 1 and 2 open, mail and copy the address; Cancel, index 3, matches no
				// branch.
				sheet.Clicked += delegate (object s, UIButtonEventArgs e){
					if (e.ButtonIndex == 0){
						UIApplication.SharedApplication.OpenUrl (url);
					} else if (e.ButtonIndex == 1){
						var mail = new MFMailComposeViewController ();
						mail.SetMessageBody (url.ToString (), false);
						mail.Finished += delegate {
							dvc.DismissModalViewControllerAnimated (true);
						};
						vc.PresentModalViewController (mail, true);
					} else if (e.ButtonIndex == 2){
						UIPasteboard.General.Url = url;
					}
				};
				});
				
			web = new UIWebView (UIScreen.MainScreen.ApplicationFrame) { 
				ScalesPageToFit=true,
				AutoresizingMask = UIViewAutoresizing.All
			};
			vc.View.AddSubview (web);
			vc.Title = Caption;
			// Handlers are attached before LoadRequest so the first load start is not missed.
			web.LoadStarted += HandleLoadStarted;
			web.LoadFinished += HandleLoadFinished;
			web.LoadError += HandleError;
			web.LoadRequest (new NSUrlRequest (new NSUrl (Url)));
			dvc.ActivateController (vc);
		}
		
		static void HandleLoadStarted (object sender, EventArgs e)
		{
			NetworkActivity = true;
		}
		
		static void HandleLoadFinished (object sender, EventArgs e)
		{
			NetworkActivity = false;
		}

		void HandleError (object webview, UIWebErrorArgs args)
		{		
			NetworkActivity = false;
			var alert = new UIAlertView ("Error", args.Error.ToString (), null, "Ok", null);
			alert.Show ();
		}
	
		//
		// Just to keep a reference alive
		//
		class WebViewController : UIViewController {
			HtmlElement container;

			public WebViewController (HtmlElement container)
			{
				this.container = container;
			}
			
			public override void ViewWillDisappear (bool animated)
			{
				base.ViewWillDisappear (animated);
			}
		}
	}
}
