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
		// Where DialogViewController shows each radio, by RadioIdx
		internal readonly List<NSIndexPath> RadioPaths = new List<NSIndexPath> ();
		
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
