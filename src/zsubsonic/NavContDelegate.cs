/*
 * Navigation controller delegate whose WillShowViewController override is empty, adding nothing to
 * navigation.
 */
using MonoTouch.UIKit;

namespace zsubsonic
{
	public class NavContDelegate : UINavigationControllerDelegate
	{
		public NavContDelegate()
		{
		}
		public override void  WillShowViewController(UINavigationController navigationController, UIViewController viewController, bool animated)
		{
		}
	}
}
