// Stands in for iOS: MonoTouch.UIKit, headless. Views keep their state; HeadlessHost (Host.cs) prints
// the screen and turns commands into the events that a touch would raise.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MonoTouch.CoreAnimation;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;

namespace MonoTouch.UIKit
{
	public enum UIViewAutoresizing { None = 0, FlexibleLeftMargin = 1, FlexibleWidth = 2, FlexibleRightMargin = 4, FlexibleTopMargin = 8, FlexibleHeight = 16, FlexibleBottomMargin = 32, All = 63 }
	/// <summary>
	/// Selected is 3 here, whereas on iOS the states are bit flags and Selected is 4.
	/// </summary>
	public enum UIControlState { Normal, Highlighted, Disabled, Selected }
	public enum UILineBreakMode { WordWrap, CharacterWrap, Clip, HeadTruncation, TailTruncation, MiddleTruncation }
	public enum UITextAlignment { Left, Center, Right }
	public enum UIActivityIndicatorViewStyle { WhiteLarge, White, Gray }
	public enum UIBarButtonItemStyle { Plain, Bordered, Done }
	public enum UIBarButtonSystemItem { Action = 9 }
	public enum UITableViewStyle { Plain, Grouped }
	public enum UITableViewCellStyle { Default, Value1, Value2, Subtitle }
	public enum UITableViewCellAccessory { None, DisclosureIndicator, DetailDisclosureButton, Checkmark }
	public enum UITableViewCellEditingStyle { None, Delete, Insert }
	public enum UITableViewRowAnimation { Fade, Right, Left, Top, Bottom, None, Middle }
	public enum UITableViewScrollPosition { None, Top, Middle, Bottom }
	public enum UIUserInterfaceIdiom { Phone, Pad }
	public enum UIEventSubtype { None = 0, RemoteControlPlay = 100, RemoteControlPause = 101, RemoteControlStop = 102, RemoteControlTogglePlayPause = 103, RemoteControlNextTrack = 104, RemoteControlPreviousTrack = 105 }

	public delegate bool UITextFieldCondition(UITextField textField);

	public class UIColor : NSObject
	{
		public readonly float Red, Green, Blue, Alpha;

		UIColor(float red, float green, float blue, float alpha)
		{
			Red = red;
			Green = green;
			Blue = blue;
			Alpha = alpha;
		}

		public static UIColor FromRGBA(float red, float green, float blue, float alpha)
		{
			return new UIColor(red, green, blue, alpha);
		}

		public static UIColor Black { get { return new UIColor(0, 0, 0, 1); } }
		public static UIColor Gray { get { return new UIColor(0.5f, 0.5f, 0.5f, 1); } }
		public static UIColor Clear { get { return new UIColor(0, 0, 0, 0); } }
		/// <summary>
		/// Gives an empty CGColor that keeps none of the components; on iOS it is the same color as
		/// a Core Graphics color.
		/// </summary>
		public CGColor CGColor { get { return new CGColor(); } }

		public override string ToString()
		{
			return string.Format("#{0:x2}{1:x2}{2:x2}", (int)(Red * 255), (int)(Green * 255), (int)(Blue * 255));
		}
	}

	public class UIFont : NSObject
	{
		public readonly float Size;

		UIFont(float size)
		{
			Size = size;
		}

		public static UIFont BoldSystemFontOfSize(float size)
		{
			return new UIFont(size);
		}

		public static UIFont SystemFontOfSize(float size)
		{
			return new UIFont(size);
		}
	}

	public class UIImage : NSObject
	{
		public readonly string Name;

		UIImage(string name)
		{
			Name = name;
		}

		/// <summary>
		/// Always gives an image, even for a name with no file; on iOS a missing file gives null.
		/// </summary>
		public static UIImage FromFile(string name)
		{
			return new UIImage(name);
		}
	}

	public class UIScreen : NSObject
	{
		public static readonly UIScreen MainScreen = new UIScreen();
		/// <summary>
		/// Fixed to a 320 by 480 point screen with a 20-point status bar; on iOS these depend on
		/// the device.
		/// </summary>
		public RectangleF Bounds { get { return new RectangleF(0, 0, 320, 480); } }
		public RectangleF ApplicationFrame { get { return new RectangleF(0, 20, 320, 460); } }
	}

	public class UIDevice : NSObject
	{
		public static readonly UIDevice CurrentDevice = new UIDevice();
		public UIUserInterfaceIdiom UserInterfaceIdiom { get { return UIUserInterfaceIdiom.Phone; } }
	}

	public class UIEvent : NSObject
	{
		public UIEventSubtype Subtype { get; internal set; }
	}

	public class UIResponder : NSObject
	{
		public UIResponder()
		{
		}

		public UIResponder(IntPtr handle)
		{
		}

		public virtual void RemoteControlReceived(UIEvent theEvent)
		{
		}
	}

	public class UIView : UIResponder
	{
		readonly List<UIView> subviews = new List<UIView>();
		public UIView Superview { get; private set; }
		public RectangleF Frame;
		/// <summary>
		/// Frame and Center are separate fields here, so setting one leaves the other as it was; on
		/// iOS each moves the other.
		/// </summary>
		public PointF Center;
		public bool Hidden;
		public float Alpha = 1;
		public int Tag;
		public bool AutoresizesSubviews;
		public UIViewAutoresizing AutoresizingMask;
		public UIColor BackgroundColor;
		public readonly CALayer Layer = new CALayer();

		public UIView()
		{
		}

		public UIView(RectangleF frame)
		{
			Frame = frame;
		}

		public UIView[] Subviews { get { lock (subviews) return subviews.ToArray(); } }

		public void AddSubview(UIView view)
		{
			if (view == null)
				return;
			view.RemoveFromSuperview();
			lock (subviews)
				subviews.Add(view);
			view.Superview = this;
		}

		public void Add(UIView view)
		{
			AddSubview(view);
		}

		public void RemoveFromSuperview()
		{
			if (Superview == null)
				return;
			lock (Superview.subviews)
				Superview.subviews.Remove(this);
			Superview = null;
		}

		public void BringSubviewToFront(UIView view)
		{
			lock (subviews)
				if (subviews.Remove(view))
					subviews.Add(view);
		}

		public UIView ViewWithTag(int tag)
		{
			// Looks only at direct subviews; on iOS the view itself and all its descendants are
			// searched.
			return Subviews.FirstOrDefault(v => v.Tag == tag);
		}
	}

	public class UIWindow : UIView
	{
		public UIViewController RootViewController;

		public UIWindow()
		{
		}

		public UIWindow(RectangleF frame) : base(frame)
		{
		}

		public void MakeKeyAndVisible()
		{
			UIApplication.SharedApplication.KeyWindow = this;
		}
	}

	public class UIScrollView : UIView
	{
		public UIScrollView()
		{
		}

		public UIScrollView(RectangleF frame) : base(frame)
		{
		}
	}

	public class UILabel : UIView
	{
		public string Text;
		public UIFont Font;
		public UIColor TextColor;
		public UILineBreakMode LineBreakMode;
		public UITextAlignment TextAlignment;
		public int Lines = 1;

		public UILabel()
		{
		}

		public UILabel(RectangleF frame) : base(frame)
		{
		}
	}

	public class UIImageView : UIView
	{
		public UIImage Image;

		public UIImageView()
		{
		}

		public UIImageView(UIImage image)
		{
			Image = image;
		}
	}

	public class UIActivityIndicatorView : UIView
	{
		public UIActivityIndicatorViewStyle ActivityIndicatorViewStyle;
		public bool IsAnimating { get; private set; }

		public UIActivityIndicatorView()
		{
		}

		public UIActivityIndicatorView(RectangleF frame) : base(frame)
		{
		}

		public void StartAnimating()
		{
			IsAnimating = true;
		}
	}

	public class UIControl : UIView
	{
		public bool Enabled = true;
		public event EventHandler TouchUpInside;
		public event EventHandler ValueChanged;
		public event EventHandler EditingDidEnd;
		public event EventHandler AllEditingEvents;

		public UIControl()
		{
		}

		/// <summary>
		/// Raises the event even when Enabled is false; on iOS a disabled control gets no touches.
		/// </summary>
		internal void SendTouchUpInside()
		{
			if (TouchUpInside != null)
				TouchUpInside(this, EventArgs.Empty);
		}

		internal void SendValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		internal void SendEditingEnded()
		{
			if (AllEditingEvents != null)
				AllEditingEvents(this, EventArgs.Empty);
			if (EditingDidEnd != null)
				EditingDidEnd(this, EventArgs.Empty);
		}
	}

	public class UIButton : UIControl
	{
		readonly Dictionary<UIControlState, string> titles = new Dictionary<UIControlState, string>();
		public readonly UIImageView ImageView = new UIImageView();

		public UIButton()
		{
		}

		public void SetTitle(string title, UIControlState state)
		{
			titles[state] = title;
		}

		public string Title(UIControlState state)
		{
			string title;
			return titles.TryGetValue(state, out title) ? title : null;
		}

		/// <summary>
		/// The state is ignored and the last image set wins; on iOS each state keeps its own image.
		/// </summary>
		public void SetImage(UIImage image, UIControlState state)
		{
			ImageView.Image = image;
		}
	}

	public class UITextField : UIControl
	{
		public string Text = "";
		public string Placeholder;
		public bool SecureTextEntry;
		public UITextFieldCondition ShouldBeginEditing;
		public event EventHandler Ended;

		public UITextField()
		{
		}

		internal void Type(string text)
		{
			if (ShouldBeginEditing != null && !ShouldBeginEditing(this))
				return;
			Text = text;
			SendEditingEnded();
			if (Ended != null)
				Ended(this, EventArgs.Empty);
		}
	}

	public class UISwitch : UIControl
	{
		public bool On;

		public UISwitch()
		{
		}
	}

	public class UISlider : UIControl
	{
		/// <summary>
		/// Value is not clamped to MinValue and MaxValue here; on iOS a value out of range is set
		/// to the nearest bound.
		/// </summary>
		public float Value, MinValue, MaxValue = 1;

		public UISlider()
		{
		}
	}

	public class UIBarButtonItem : NSObject
	{
		public string Title;
		public UIImage Image;
		public bool Enabled = true;
		public event EventHandler Clicked;

		public UIBarButtonItem(string title, UIBarButtonItemStyle style, EventHandler handler)
		{
			Title = title;
			Clicked += handler;
		}

		public UIBarButtonItem(UIBarButtonSystemItem systemItem, EventHandler handler)
		{
			// Uses the enum name as the title; on iOS a system item shows a built-in icon and has
			// no title.
			Title = systemItem.ToString();
			Clicked += handler;
		}

		internal void Click()
		{
			if (Enabled && Clicked != null)
				Clicked(this, EventArgs.Empty);
		}
	}

	public class UIToolbar : UIView
	{
		public UIBarButtonItem[] Items = new UIBarButtonItem[0];

		public UIToolbar()
		{
		}
	}

	public class UINavigationBar : UIView
	{
	}

	public class UINavigationItem : NSObject
	{
		public string Title;
		public UIBarButtonItem LeftBarButtonItem;
		public UIBarButtonItem RightBarButtonItem;
	}

	public class UIWebErrorArgs : EventArgs
	{
		public NSError Error;
	}

	public class UIWebView : UIView
	{
		public bool ScalesPageToFit;
		public NSUrlRequest Request { get; private set; }
		public event EventHandler LoadStarted;
		public event EventHandler LoadFinished;
		public event EventHandler<UIWebErrorArgs> LoadError;

		public UIWebView(RectangleF frame) : base(frame)
		{
		}

		/// <summary>
		/// Loads nothing and raises LoadStarted then LoadFinished at once, never LoadError; on iOS
		/// loading is asynchronous.
		/// </summary>
		public void LoadRequest(NSUrlRequest request)
		{
			Request = request;
			if (LoadStarted != null)
				LoadStarted(this, EventArgs.Empty);
			if (LoadFinished != null)
				LoadFinished(this, EventArgs.Empty);
		}
	}

	public class UIPasteboard : NSObject
	{
		public static readonly UIPasteboard General = new UIPasteboard();
		public NSUrl Url;
	}

	public class UIButtonEventArgs : EventArgs
	{
		public int ButtonIndex;
	}

	public class UIActionSheet : UIView
	{
		internal readonly List<string> Buttons = new List<string>();
		public int CancelButtonIndex;
		public event EventHandler<UIButtonEventArgs> Clicked;

		public int AddButton(string title)
		{
			Buttons.Add(title);
			return Buttons.Count - 1;
		}

		public void ShowInView(UIView view)
		{
			HeadlessHost.ShowSheet(this);
		}

		public void ShowFrom(RectangleF rect, UIView view, bool animated)
		{
			HeadlessHost.ShowSheet(this);
		}

		internal void Click(int index)
		{
			if (Clicked != null)
				Clicked(this, new UIButtonEventArgs { ButtonIndex = index });
		}
	}

	public class UIAlertViewDelegate : NSObject
	{
		public virtual void Clicked(UIAlertView alertview, int buttonIndex)
		{
		}

		public virtual void Canceled(UIAlertView alertView)
		{
		}

		public virtual void WillPresent(UIAlertView alertView)
		{
		}

		public virtual void Presented(UIAlertView alertView)
		{
		}

		public virtual void Dismissed(UIAlertView alertView, int buttonIndex)
		{
		}
	}

	public class UIAlertView : UIView
	{
		readonly List<string> buttons = new List<string>();
		public string Title;
		public string Message;
		public UIAlertViewDelegate Delegate;

		public UIAlertView()
		{
		}

		public UIAlertView(string title, string message, UIAlertViewDelegate del, string cancelButtonTitle, params string[] otherButtons)
		{
			Title = title;
			Message = message;
			Delegate = del;
			if (cancelButtonTitle != null)
				AddButton(cancelButtonTitle);
			foreach (var b in otherButtons ?? new string[0])
				if (b != null)
					AddButton(b);
		}

		public int ButtonCount { get { return buttons.Count; } }

		public int AddButton(string title)
		{
			buttons.Add(title);
			return buttons.Count - 1;
		}

		public string ButtonTitle(int index)
		{
			return index >= 0 && index < buttons.Count ? buttons[index] : null;
		}

		public void Show()
		{
			if (Delegate != null)
				Delegate.WillPresent(this);
			HeadlessHost.ShowAlert(this);
			if (Delegate != null)
				Delegate.Presented(this);
		}

		public void DismissWithClickedButtonIndex(int index, bool animated)
		{
			if (HeadlessHost.CloseAlert(this) && Delegate != null)
				Delegate.Dismissed(this, index);
		}

		internal void Click(int index)
		{
			if (Delegate != null)
				Delegate.Clicked(this, index);
			DismissWithClickedButtonIndex(index, false);
		}
	}

	public class UIViewController : UIResponder
	{
		UIView view;
		UINavigationItem navigationItem;
		public string Title;
		public UINavigationController NavigationController { get; internal set; }
		public UIViewController ModalViewController { get; private set; }
		internal UIViewController PresentingViewController;

		public UIViewController()
		{
		}

		public UIViewController(IntPtr handle) : base(handle)
		{
		}

		public UIViewController(NSCoder coder)
		{
		}

		public UIView View
		{
			// Creates a plain view sized to the application frame on first access; on iOS this
			// goes through LoadView and then ViewDidLoad.
			get { return view ?? (view = new UIView(UIScreen.MainScreen.ApplicationFrame)); }
			set { view = value; }
		}

		public UINavigationItem NavigationItem
		{
			get { return navigationItem ?? (navigationItem = new UINavigationItem()); }
		}

		public virtual void ViewWillAppear(bool animated)
		{
		}

		public virtual void ViewWillDisappear(bool animated)
		{
		}

		public virtual void ViewDidDisappear(bool animated)
		{
		}

		public void PresentModalViewController(UIViewController controller, bool animated)
		{
			ModalViewController = controller;
			controller.PresentingViewController = this;
			controller.ViewWillAppear(animated);
		}

		public void DismissModalViewControllerAnimated(bool animated)
		{
			var owner = PresentingViewController ?? this;
			var modal = owner.ModalViewController;
			if (modal == null)
				return;
			modal.ViewWillDisappear(animated);
			owner.ModalViewController = null;
			modal.PresentingViewController = null;
			modal.ViewDidDisappear(animated);
		}
	}

	public class UINavigationControllerDelegate : NSObject
	{
		public virtual void WillShowViewController(UINavigationController navigationController, UIViewController viewController, bool animated)
		{
		}
	}

	public class UINavigationController : UIViewController
	{
		readonly List<UIViewController> stack = new List<UIViewController>();
		public UINavigationControllerDelegate Delegate;

		public UINavigationController()
		{
		}

		public UINavigationController(UIViewController root)
		{
			PushViewController(root, false);
		}

		public UIViewController TopViewController { get { lock (stack) return stack.LastOrDefault(); } }

		public UIViewController[] ViewControllers
		{
			get { lock (stack) return stack.ToArray(); }
			set
			{
				lock (stack) {
					foreach (var vc in stack)
						vc.NavigationController = null;
					stack.Clear();
				}
				foreach (var vc in value)
					PushViewController(vc, false);
			}
		}

		public void PushViewController(UIViewController viewController, bool animated)
		{
			HeadlessHost.EnsureUIThread();
			// A controller already on the stack is popped back to here; on iOS pushing it again
			// throws.
			if (stack.Contains(viewController)) {
				PopToViewController(viewController, animated);
				return;
			}
			if (Delegate != null)
				Delegate.WillShowViewController(this, viewController, animated);
			var top = TopViewController;
			if (top != null)
				top.ViewWillDisappear(animated);
			lock (stack)
				stack.Add(viewController);
			viewController.NavigationController = this;
			viewController.ViewWillAppear(animated);
		}

		public UIViewController PopViewControllerAnimated(bool animated)
		{
			if (stack.Count < 2)
				return null;
			var top = TopViewController;
			top.ViewWillDisappear(animated);
			lock (stack)
				stack.Remove(top);
			top.NavigationController = null;
			top.ViewDidDisappear(animated);
			if (Delegate != null)
				Delegate.WillShowViewController(this, TopViewController, animated);
			TopViewController.ViewWillAppear(animated);
			return top;
		}

		public UIViewController[] PopToViewController(UIViewController viewController, bool animated)
		{
			var popped = new List<UIViewController>();
			while (stack.Contains(viewController) && TopViewController != viewController)
				popped.Add(PopViewControllerAnimated(animated));
			return popped.ToArray();
		}
	}

	public class UITabBarController : UIViewController
	{
		public UIViewController[] ViewControllers = new UIViewController[0];
		public int SelectedIndex;

		public UIViewController SelectedViewController
		{
			get { return ViewControllers.Length > 0 ? ViewControllers[SelectedIndex] : null; }
		}
	}

	public class UITableViewCell : UIView
	{
		public readonly UILabel TextLabel = new UILabel();
		public readonly UILabel DetailTextLabel = new UILabel();
		public readonly UIImageView ImageView = new UIImageView();
		public readonly UIView ContentView = new UIView();
		public UITableViewCellAccessory Accessory;
		public UIView AccessoryView;
		public readonly string ReuseIdentifier;

		/// <summary>
		/// The style is ignored, so DetailTextLabel exists for every style; on iOS it is null for
		/// Default.
		/// </summary>
		public UITableViewCell(UITableViewCellStyle style, string reuseIdentifier)
		{
			ReuseIdentifier = reuseIdentifier;
			AddSubview(ContentView);
		}
	}

	public abstract class UITableViewDataSource : NSObject
	{
		public abstract int RowsInSection(UITableView tableView, int section);

		public abstract UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath);

		public virtual int NumberOfSections(UITableView tableView)
		{
			return 1;
		}

		public virtual string TitleForHeader(UITableView tableView, int section)
		{
			return null;
		}

		public virtual string TitleForFooter(UITableView tableView, int section)
		{
			return null;
		}

		public virtual void MoveRow(UITableView tableView, NSIndexPath sourceIndexPath, NSIndexPath destinationIndexPath)
		{
		}

		public virtual void CommitEditingStyle(UITableView tableView, UITableViewCellEditingStyle editingStyle, NSIndexPath indexPath)
		{
		}
	}

	public class UITableViewDelegate : NSObject
	{
		public virtual void RowSelected(UITableView tableView, NSIndexPath indexPath)
		{
		}

		public virtual void RowDeselected(UITableView tableView, NSIndexPath indexPath)
		{
		}

		public virtual void AccessoryButtonTapped(UITableView tableView, NSIndexPath indexPath)
		{
		}
	}

	/// <summary>Data source and delegate in one, as on iOS.</summary>
	public abstract class UITableViewSource : UITableViewDataSource
	{
		public virtual void RowSelected(UITableView tableView, NSIndexPath indexPath)
		{
		}

		public virtual void AccessoryButtonTapped(UITableView tableView, NSIndexPath indexPath)
		{
		}
	}

	public class UITableView : UIScrollView
	{
		public UITableViewDataSource DataSource;
		public UITableViewDelegate Delegate;
		public UIColor SeparatorColor;
		public bool Editing;
		public NSIndexPath IndexPathForSelectedRow { get; private set; }

		public UITableView()
		{
		}

		public UITableView(RectangleF frame) : base(frame)
		{
		}

		public UITableView(RectangleF frame, UITableViewStyle style) : base(frame)
		{
		}

		public UITableViewSource Source
		{
			get { return DataSource as UITableViewSource; }
			set { DataSource = value; }
		}

		public void ReloadData()
		{
		}

		public UITableViewCell CellAt(NSIndexPath indexPath)
		{
			if (indexPath == null || DataSource == null || indexPath.Section >= DataSource.NumberOfSections(this) || indexPath.Row >= DataSource.RowsInSection(this, indexPath.Section))
				return null;
			// Asks the data source for a fresh cell on each call; on iOS only a visible cell is
			// returned, else null.
			return DataSource.GetCell(this, indexPath);
		}

		public void SelectRow(NSIndexPath indexPath, bool animated, UITableViewScrollPosition scrollPosition)
		{
			IndexPathForSelectedRow = indexPath;
		}

		public void DeselectRow(NSIndexPath indexPath, bool animated)
		{
			IndexPathForSelectedRow = null;
		}

		public void SetEditing(bool editing, bool animated)
		{
			Editing = editing;
		}

		public void ScrollToRow(NSIndexPath indexPath, UITableViewScrollPosition position, bool animated)
		{
		}

		public void DeleteRows(NSIndexPath[] indexPaths, UITableViewRowAnimation animation)
		{
		}

		public RectangleF RectForRowAtIndexPath(NSIndexPath indexPath)
		{
			// Assumes 44-point rows from the top and ignores the section: row 3 of any section
			// gives y = 132; iOS uses actual row heights, headers and sections.
			return new RectangleF(0, indexPath.Row * 44, Frame.Width, 44);
		}

		internal void TapRow(NSIndexPath indexPath, bool accessory)
		{
			IndexPathForSelectedRow = indexPath;
			if (Delegate != null) {
				if (accessory)
					Delegate.AccessoryButtonTapped(this, indexPath);
				else
					Delegate.RowSelected(this, indexPath);
			} else if (Source != null) {
				if (accessory)
					Source.AccessoryButtonTapped(this, indexPath);
				else
					Source.RowSelected(this, indexPath);
			}
		}
	}

	public class UIApplicationDelegate : NSObject
	{
		public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
		{
			return true;
		}

		public virtual void OnActivated(UIApplication application)
		{
		}

		public virtual void DidEnterBackground(UIApplication application)
		{
		}

		public virtual void WillTerminate(UIApplication application)
		{
		}

		public virtual void ReceiveMemoryWarning(UIApplication application)
		{
		}
	}

	public class UIApplication : UIResponder
	{
		public static UIApplication SharedApplication { get; internal set; }
		public UIApplicationDelegate Delegate { get; internal set; }
		public UIWindow KeyWindow { get; internal set; }
		public bool NetworkActivityIndicatorVisible;
		public RectangleF StatusBarFrame { get { return new RectangleF(0, 0, 320, 20); } }
		internal readonly List<string> OpenedUrls = new List<string>();

		public bool OpenUrl(NSUrl url)
		{
			// Only records the URL and returns true; on iOS it is false when no app can open the
			// URL.
			OpenedUrls.Add(url.ToString());
			return true;
		}

		public void BeginReceivingRemoteControlEvents()
		{
		}

		/// <summary>
		/// Starts the class registered as "AppDelegate", prints the screen, then runs one command a
		/// line from standard input and prints the screen after each (HeadlessHost.Do).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Main(string[] args)
		{
			Console.WriteLine(HeadlessHost.Launch(System.Reflection.Assembly.GetCallingAssembly()));
			string line;
			while (HeadlessHost.Running && (line = Console.In.ReadLine()) != null && line.Trim() != "quit")
				Console.WriteLine(HeadlessHost.Do(line));
			HeadlessHost.Quit();
		}
	}
}
