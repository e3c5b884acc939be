// Stands in for iOS: MonoTouch.Foundation, headless (see Host.cs).
using System;

namespace MonoTouch.Foundation
{
	public delegate void NSAction();

	[AttributeUsage(AttributeTargets.Class)]
	public class RegisterAttribute : Attribute
	{
		public string Name;

		public RegisterAttribute(string name)
		{
			Name = name;
		}
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
	public class ExportAttribute : Attribute
	{
		public string Selector;

		public ExportAttribute(string selector)
		{
			Selector = selector;
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ConnectAttribute : Attribute
	{
		public string Name;

		public ConnectAttribute(string name)
		{
			Name = name;
		}
	}

	public class NSObject : IDisposable
	{
		public NSObject()
		{
		}

		/// <summary>
		/// The handle is ignored; on iOS this constructor wraps an existing native object.
		/// </summary>
		public NSObject(IntPtr handle)
		{
		}

		public void InvokeOnMainThread(NSAction action)
		{
			MonoTouch.UIKit.HeadlessHost.Invoke(() => action());
		}

		public void BeginInvokeOnMainThread(NSAction action)
		{
			MonoTouch.UIKit.HeadlessHost.BeginInvoke(() => action());
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Releases nothing in this stub, whereas on iOS it releases the native object.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}
	}

	public class NSCoder : NSObject
	{
	}

	public class NSString : NSObject
	{
		readonly string value;

		public NSString(string value)
		{
			this.value = value;
		}

		public override string ToString()
		{
			return value;
		}
	}

	public class NSNumber : NSObject
	{
		public readonly bool BoolValue;

		public NSNumber(bool value)
		{
			BoolValue = value;
		}
	}

	public class NSIndexPath : NSObject
	{
		public int Row { get; private set; }
		public int Section { get; private set; }

		public static NSIndexPath FromRowSection(int row, int section)
		{
			return new NSIndexPath { Row = row, Section = section };
		}

		public override bool Equals(object obj)
		{
			var other = obj as NSIndexPath;
			return other != null && other.Row == Row && other.Section == Section;
		}

		public override int GetHashCode()
		{
			return Row * 31 + Section;
		}
	}

	public class NSUrl : NSObject
	{
		readonly string url;

		public NSUrl(string url)
		{
			this.url = url;
		}

		public override string ToString()
		{
			return url;
		}
	}

	public class NSUrlRequest : NSObject
	{
		public NSUrl Url { get; private set; }

		public NSUrlRequest(NSUrl url)
		{
			Url = url;
		}
	}
}

namespace MonoTouch.Foundation
{
	public class NSDictionary : NSObject
	{
	}

	/// <summary>
	/// Empty in this stub, without iOS members such as MainBundle.
	/// </summary>
	public class NSBundle : NSObject
	{
	}

	public class NSError : NSObject
	{
		readonly string description;

		public NSError(string description)
		{
			this.description = description;
		}

		public override string ToString()
		{
			return description;
		}
	}
}
