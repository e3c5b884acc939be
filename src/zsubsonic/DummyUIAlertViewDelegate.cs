/*
 * Alert view delegate whose only override, WillPresent, does nothing.
 */
using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace zsubsonic
{
	internal class DummyUIAlertViewDelegate : UIAlertViewDelegate
	{
		public DummyUIAlertViewDelegate ()
		{
		}
		
		public override void WillPresent (UIAlertView alertView)
		{
		}
	}
}
