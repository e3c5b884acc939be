/*
 * Program entry point; it hands control straight to UIApplication.Main with the arguments.
 */
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace zsubsonic
{
	public class Application
	{
		static void Main (string[] args)
		{
			UIApplication.Main (args);
		}
	}
}
