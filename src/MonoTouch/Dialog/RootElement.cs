using System;
using System.Collections.Generic;
using MonoTouch.Foundation;

namespace MonoTouch.Dialog
{
	/// <summary>
	/// The top of an element tree. Its elements are shown in order; each Section begins a group
	/// that the loose elements after it join.
	/// </summary>
	public class RootElement : Element {
		readonly List<Element> elements = new List<Element> ();
		public int RadioSelected;
		
		public RootElement (string caption) : base (caption)
		{
		}
		
		public int Count {
			get { return elements.Count; }
		}
		
		public Element this [int index] {
			get { return elements [index]; }
		}
		
		public Element Add (Element element)
		{
			element.Parent = this;
			elements.Add (element);
			return element;
		}
		
		/// <summary>
		/// The row where DialogViewController shows the radio with this RadioIdx; null when there is none.
		/// </summary>
		internal NSIndexPath PathForRadio (int radio)
		{
			int group = -1;
			foreach (var element in elements){
				var section = element as Section;
				if (section != null || group < 0)
					group++;
				for (int row = 0; section != null && row < section.Count; row++){
					var r = section [row] as RadioElement;
					if (r != null && r.RadioIdx == radio)
						return NSIndexPath.FromRowSection (row, group);
				}
			}
			return null;
		}
		
		protected override void Dispose (bool disposing)
		{
			foreach (var e in elements)
				e.Dispose ();
			elements.Clear ();
		}
	}
	
	public class Section : RootElement {
		public string Footer;
		
		public Section (string caption, string footer) : base (caption)
		{
			Footer = footer;
		}
	}
}
