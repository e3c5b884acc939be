/*
 * Picks the element that edits a field or property; mi must be a FieldInfo or PropertyInfo,
 * because anything else fails the cast. The attributes are scanned once, and then the first match
 * wins in this order: OnTap, bool, float, Entry, plain string.
 */
using System;
using System.Reflection;

namespace MonoTouch.Dialog
{
	/// <summary>
	/// Makes the element that shows a bound member, from the member's type and attributes.
	/// </summary>
	public static class Factory {
		public static Element MakeElement (string name, MemberInfo mi, object attribute, object callbacks, bool genericStyle)
		{
			var type = mi is FieldInfo ? ((FieldInfo) mi).FieldType : ((PropertyInfo) mi).PropertyType;
			string caption = name;
			EntryAttribute entry = null;
			RangeAttribute range = null;
			OnTapAttribute tap = null;
			foreach (var a in mi.GetCustomAttributes (false)){
				if (a is CaptionAttribute)
					caption = ((CaptionAttribute) a).Caption;
				// When there are several attributes of one kind, the last one scanned is kept.
				entry = a as EntryAttribute ?? entry;
				range = a as RangeAttribute ?? range;
				tap = a as OnTapAttribute ?? tap;
			}
			if (tap != null){
				var element = new StringElement (caption);
				// The method is looked up by name once, on the callbacks object's type, and is
				// invoked with no arguments on each tap.
				var method = callbacks.GetType ().GetMethod (tap.Method);
				element.Tapped += delegate { method.Invoke (callbacks, null); };
				return element;
			}
			if (type == typeof (bool))
				return new BooleanElement (caption, false);
			if (type == typeof (float))
				return new FloatElement (range == null ? 0 : range.Low, range == null ? 1 : range.High, 0) { Caption = caption };
			if (entry != null)
				return new EntryElement (caption, entry.Placeholder, null, entry is PasswordAttribute);
			return new StringElement (caption);
		}
	}
}
