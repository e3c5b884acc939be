//
// Attribute classes
//
using System;
using System.Reflection;
using MonoTouch.UIKit;
using MonoTouch.Foundation;
using System.Collections.Generic;

namespace MonoTouch.Dialog
{
	/// <summary>
	/// A member with one of these attributes is shown as an element; SkipAttribute and
	/// SectionAttribute are not among them.
	/// </summary>
	public abstract class BindingAttribute : Attribute {
	}

	/// <summary>
	/// Selects a text entry element for a field or property; Placeholder is the hint text shown in
	/// it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
			Inherited=false)]
	public class EntryAttribute : BindingAttribute {
		public string Placeholder;
		
		public EntryAttribute (string placeholder)
		{
			Placeholder = placeholder;
		}
	}
	
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
			Inherited=false)]
	public class DateAttribute : BindingAttribute {
		public DateAttribute ()
		{
		}
	}
	
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
			Inherited=false)]
	public class PasswordAttribute : EntryAttribute {
		public PasswordAttribute (string placeholder) : base (placeholder)
		{
		}
	}
	
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
		Inherited=false)]
	public class TimeAttribute : BindingAttribute
	{
		public TimeAttribute () 
		{
		}
	}
	
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
		Inherited=false)]
	public class CheckboxAttribute : BindingAttribute
	{
	}
	
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
			Inherited=false)]
	public class MultilineAttribute : BindingAttribute {
		public MultilineAttribute()
		{
		}
	}
	
	/// <summary>
	/// Populate acts only on binding and section attributes, so a member marked Skip is passed over
	/// like one with no attribute.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property  | AttributeTargets.Field,
			 Inherited=false)]
	public class SkipAttribute : Attribute {
		public SkipAttribute () : base ()
		{
		}
	}
	
	/// <summary>
	/// Method is a method name kept as text; the whole attribute goes to Factory.MakeElement
	/// together with the callbacks object.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property  | AttributeTargets.Field,
			 Inherited=false)]
	public class OnTapAttribute : BindingAttribute {
		public string Method;

		public OnTapAttribute (string method) : base ()
		{
			Method = method;
		}
	}
	
	[AttributeUsage (AttributeTargets.Property  | AttributeTargets.Field,
			 Inherited=false)]
	public class CaptionAttribute : BindingAttribute {
		public string Caption;
		
		public CaptionAttribute (string caption) : base ()
		{
			Caption = caption;
		}
	}
	
	/// <summary>
	/// Populate turns a member marked with this into a new Section and fills it from the member's
	/// own value; omitted texts stay null.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property  | AttributeTargets.Field,
			 Inherited=false)]
	public class SectionAttribute : Attribute {
		public string Caption, Footer;
		
		public SectionAttribute () : this (null, null)
		{
		}
		
		public SectionAttribute (string caption) : this (caption, null)
		{
		}
		
		public SectionAttribute (string caption, string footer) : base ()
		{
			Caption = caption;
			Footer = footer;
		}
	}
	
	/// <summary>
	/// Has no AttributeUsage, so the language defaults apply: any target, inherited, single use.
	/// </summary>
	public class RangeAttribute : BindingAttribute {
		public float Low, High;
		public int Precision;
		
		public RangeAttribute (float low, float high, int precision) : base ()
		{
			this.Low = low;
			this.High = high;
			this.Precision = precision;
		}
	}

	//
	// Controller for Data Binding.
	// Holds a root element that is computed from data-tagged entities
	// 
	public class BindingContext : IDisposable {
		public RootElement Root;
		
		// 
		// Captures the var name in an expression tree, so we later 
		// can retrieve the name of the variable used to probe for data
		class MemberAndInstance {
			/// <summary>
			/// Obj is the object the member is read from and written to; nested sections bind
			/// members of nested objects, so each element keeps its own instance.
			/// </summary>
			public MemberInfo Member;
			public object Obj;

			public MemberAndInstance (MemberInfo mi, object o)
			{
				Member = mi;
				Obj = o;
			}
		}
	
		/// <summary>
		/// Properties go through PropertyInfo.SetValue with no index and anything else is cast to
		/// FieldInfo, so a member of another kind throws InvalidCastException.
		/// </summary>
		static void SetValue (MemberInfo mi, object o, object val)
		{
			PropertyInfo pi = mi as PropertyInfo;
			if (pi != null){
				pi.SetValue (o, val, null);
				return;
			}
			FieldInfo fi = (FieldInfo) mi;
			fi.SetValue (o, val);
		}
	
		/// <summary>
		/// Links each bound element to its member and owner; the constructor loads values along it
		/// and Fetch writes them back.
		/// </summary>
		Dictionary<Element,MemberAndInstance> mappings = new Dictionary<Element,MemberAndInstance>();
		
		/// <summary>
		/// Walks the declared instance fields, then the declared instance properties, of o's
		/// runtime type, public or not and never inherited ones, so elements from fields come
		/// before elements from properties in root.
		/// </summary>
		void Populate (object callbacks, object o, RootElement root)
		{
			Type type = o.GetType ();
			
			foreach (var mi in type.GetFields (BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.SetField)){
				var attr = mi.GetCustomAttributes (false);
				
				// Only the first binding or section attribute on a member is acted on; if a member
				// has both, whichever GetCustomAttributes returns first wins.
				foreach (var attribute in attr){
					if (attribute is BindingAttribute){
						// root.Add returns the added element, which becomes the key tying it to
						// the member for LoadValue and Fetch.
						mappings [root.Add (Factory.MakeElement (mi.Name, mi, attribute, callbacks, genericStyle: false))] = new MemberAndInstance (mi, o);
						break;
					} else if (attribute is SectionAttribute){
						var sa = (SectionAttribute) attribute;
						
						// GetValue
						var section = new Section (sa.Caption, sa.Footer);
						root.Add (section);
						// The member's current value becomes the object for the nested call; a
						// null value makes its o.GetType() throw NullReferenceException.
						var val = mi.GetValue (o);
						Populate (callbacks, val, section);
						break;
					}
				}
			}
			
			foreach (var mi in type.GetProperties (BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty | BindingFlags.SetProperty)){
				var attr = mi.GetCustomAttributes (false);

				foreach (var attribute in attr){
					if (attribute is BindingAttribute){
						mappings [root.Add (Factory.MakeElement (mi.Name, mi, attribute, callbacks, genericStyle: false))] = new MemberAndInstance (mi, o);
						break;
					} else if (attribute is SectionAttribute){
						var sa = (SectionAttribute) attribute;

						// GetValue
						var section = new Section (sa.Caption, sa.Footer);
						root.Add (section);
						var val = mi.GetValue (o, null);
						Populate (callbacks, val, section);
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Builds every element first and loads values afterwards, reading each member through its
		/// field or property getter; a null o throws before anything is built.
		/// </summary>
		public BindingContext (object callbacks, object o, string title)
		{
			if (o == null)
				throw new ArgumentNullException ("o");
			
			var root = new RootElement (title);
			Root = root;
			Populate (callbacks, o, root);
			foreach (var dk in mappings)
				dk.Key.LoadValue (dk.Value.Member is FieldInfo ? ((FieldInfo) dk.Value.Member).GetValue (dk.Value.Obj) : ((PropertyInfo) dk.Value.Member).GetValue (dk.Value.Obj, null));
		}
		
		#region IDisposable implementation
		public void Dispose ()
		{
			Dispose (true);
		}
		
		/// <summary>
		/// Disposes Root only when called with true; a repeated call finds Root null and only calls
		/// SuppressFinalize again.
		/// </summary>
		protected virtual void Dispose (bool disposing)
		{
			if (disposing){
				if (Root != null){
					Root.Dispose ();
					Root = null;
				}
				GC.SuppressFinalize (this);
			}
		}
		#endregion
		
		/// <summary>
		/// Copies each element's FetchValue into its member; an element type with no public Value
		/// field yields null, and that null is what gets written.
		/// </summary>
		public void Fetch ()
		{
			foreach (var dk in mappings){
				SetValue (dk.Value.Member, dk.Value.Obj, dk.Key.FetchValue ());
			}
		}
}
}
