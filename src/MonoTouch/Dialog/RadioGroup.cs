#if ADVANCED_DATE_ELEMENTS
#endif

using MonoTouch.Foundation;
using MonoTouch.UIKit;
using MonoTouch.CoreGraphics;

namespace MonoTouch.Dialog {
	public class RadioGroup : Group {
		public int Selected;
		
		public RadioGroup (string key, int selected) : base (key)
		{
			Selected = selected;
		}
	}
}
